namespace Calmebex.PosUI
{
    partial class ClearPosForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearPosForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.CustomPay2Money = new ZalneVio.Controls.LabelPos();
            this.CustomPay1Money = new ZalneVio.Controls.LabelPos();
            this.labelCampusCard = new ZalneVio.Controls.LabelPos();
            this.labelOneCard = new ZalneVio.Controls.LabelPos();
            this.labelPos14 = new ZalneVio.Controls.LabelPos();
            this.AllInPayMoney = new ZalneVio.Controls.LabelPos();
            this.JFPayMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos19 = new ZalneVio.Controls.LabelPos();
            this.CouponOutMoney = new ZalneVio.Controls.LabelPos();
            this.CouponMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos13 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.VipChargeMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.btnPrint = new ZalneVio.Controls.TouchScreenControl.TouchScreenButton();
            this.touchScreenButton1 = new ZalneVio.Controls.TouchScreenControl.TouchScreenButton();
            this.PreMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos40 = new ZalneVio.Controls.LabelPos();
            this.CashMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos38 = new ZalneVio.Controls.LabelPos();
            this.DealBTypeMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos36 = new ZalneVio.Controls.LabelPos();
            this.labelPos34 = new ZalneVio.Controls.LabelPos();
            this.CashDiffMoney = new ZalneVio.Controls.LabelPos();
            this.CashOutMoney = new ZalneVio.Controls.LabelPos();
            this.ChangeMoney = new ZalneVio.Controls.LabelPos();
            this.CashTotalMoney = new ZalneVio.Controls.LabelPos();
            this.CashInMoney = new ZalneVio.Controls.LabelPos();
            this.AliPayMoney = new ZalneVio.Controls.LabelPos();
            this.WxMoney = new ZalneVio.Controls.LabelPos();
            this.VipCardMoney = new ZalneVio.Controls.LabelPos();
            this.BankMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos24 = new ZalneVio.Controls.LabelPos();
            this.labelPos23 = new ZalneVio.Controls.LabelPos();
            this.labelPos22 = new ZalneVio.Controls.LabelPos();
            this.labelPos21 = new ZalneVio.Controls.LabelPos();
            this.labelPos20 = new ZalneVio.Controls.LabelPos();
            this.labelPos18 = new ZalneVio.Controls.LabelPos();
            this.labelPos17 = new ZalneVio.Controls.LabelPos();
            this.labelPos16 = new ZalneVio.Controls.LabelPos();
            this.labelPos12 = new ZalneVio.Controls.LabelPos();
            this.lblIsClear = new ZalneVio.Controls.LabelPos();
            this.TotalInMoney = new ZalneVio.Controls.LabelPos();
            this.PreferenceMoney = new ZalneVio.Controls.LabelPos();
            this.TotalMoney = new ZalneVio.Controls.LabelPos();
            this.PosName = new ZalneVio.Controls.LabelPos();
            this.PosUserCode = new ZalneVio.Controls.LabelPos();
            this.EndTime = new ZalneVio.Controls.LabelPos();
            this.StartTime = new ZalneVio.Controls.LabelPos();
            this.EFullName = new ZalneVio.Controls.LabelPos();
            this.EUserCode = new ZalneVio.Controls.LabelPos();
            this.labelPos15 = new ZalneVio.Controls.LabelPos();
            this.labelPos11 = new ZalneVio.Controls.LabelPos();
            this.labelPos10 = new ZalneVio.Controls.LabelPos();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(39, 312);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(270, 1);
            this.panel1.TabIndex = 42;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(39, 557);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(270, 1);
            this.panel2.TabIndex = 43;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(39, 682);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(270, 1);
            this.panel3.TabIndex = 43;
            // 
            // CustomPay2Money
            // 
            this.CustomPay2Money.BackColor = System.Drawing.Color.Transparent;
            this.CustomPay2Money.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CustomPay2Money.Location = new System.Drawing.Point(119, 533);
            this.CustomPay2Money.Name = "CustomPay2Money";
            this.CustomPay2Money.Size = new System.Drawing.Size(187, 14);
            this.CustomPay2Money.TabIndex = 80;
            this.CustomPay2Money.Text = "CustomPay2Money";
            this.CustomPay2Money.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CustomPay1Money
            // 
            this.CustomPay1Money.BackColor = System.Drawing.Color.Transparent;
            this.CustomPay1Money.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CustomPay1Money.Location = new System.Drawing.Point(119, 513);
            this.CustomPay1Money.Name = "CustomPay1Money";
            this.CustomPay1Money.Size = new System.Drawing.Size(187, 14);
            this.CustomPay1Money.TabIndex = 79;
            this.CustomPay1Money.Text = "CustomPay1Money";
            this.CustomPay1Money.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCampusCard
            // 
            this.labelCampusCard.AutoSize = true;
            this.labelCampusCard.BackColor = System.Drawing.Color.Transparent;
            this.labelCampusCard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCampusCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelCampusCard.Location = new System.Drawing.Point(30, 528);
            this.labelCampusCard.Name = "labelCampusCard";
            this.labelCampusCard.Size = new System.Drawing.Size(97, 20);
            this.labelCampusCard.TabIndex = 78;
            this.labelCampusCard.Text = " 校园卡金额：";
            // 
            // labelOneCard
            // 
            this.labelOneCard.AutoSize = true;
            this.labelOneCard.BackColor = System.Drawing.Color.Transparent;
            this.labelOneCard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelOneCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelOneCard.Location = new System.Drawing.Point(30, 508);
            this.labelOneCard.Name = "labelOneCard";
            this.labelOneCard.Size = new System.Drawing.Size(97, 20);
            this.labelOneCard.TabIndex = 77;
            this.labelOneCard.Text = " 一卡通金额：";
            // 
            // labelPos14
            // 
            this.labelPos14.AutoSize = true;
            this.labelPos14.BackColor = System.Drawing.Color.Transparent;
            this.labelPos14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos14.Location = new System.Drawing.Point(34, 427);
            this.labelPos14.Name = "labelPos14";
            this.labelPos14.Size = new System.Drawing.Size(93, 20);
            this.labelPos14.TabIndex = 76;
            this.labelPos14.Text = "易支付金额：";
            // 
            // AllInPayMoney
            // 
            this.AllInPayMoney.BackColor = System.Drawing.Color.Transparent;
            this.AllInPayMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.AllInPayMoney.Location = new System.Drawing.Point(119, 431);
            this.AllInPayMoney.Name = "AllInPayMoney";
            this.AllInPayMoney.Size = new System.Drawing.Size(187, 14);
            this.AllInPayMoney.TabIndex = 75;
            this.AllInPayMoney.Text = "AllInPayMoney";
            this.AllInPayMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // JFPayMoney
            // 
            this.JFPayMoney.BackColor = System.Drawing.Color.Transparent;
            this.JFPayMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.JFPayMoney.Location = new System.Drawing.Point(119, 472);
            this.JFPayMoney.Name = "JFPayMoney";
            this.JFPayMoney.Size = new System.Drawing.Size(187, 14);
            this.JFPayMoney.TabIndex = 72;
            this.JFPayMoney.Text = "JFPayMoney";
            this.JFPayMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPos19
            // 
            this.labelPos19.AutoSize = true;
            this.labelPos19.BackColor = System.Drawing.Color.Transparent;
            this.labelPos19.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos19.Location = new System.Drawing.Point(36, 466);
            this.labelPos19.Name = "labelPos19";
            this.labelPos19.Size = new System.Drawing.Size(79, 20);
            this.labelPos19.TabIndex = 71;
            this.labelPos19.Text = "积分收款：";
            // 
            // CouponOutMoney
            // 
            this.CouponOutMoney.BackColor = System.Drawing.Color.Transparent;
            this.CouponOutMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CouponOutMoney.Location = new System.Drawing.Point(122, 272);
            this.CouponOutMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CouponOutMoney.Name = "CouponOutMoney";
            this.CouponOutMoney.Size = new System.Drawing.Size(187, 14);
            this.CouponOutMoney.TabIndex = 70;
            this.CouponOutMoney.Text = "CouponOutMoney";
            this.CouponOutMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CouponMoney
            // 
            this.CouponMoney.BackColor = System.Drawing.Color.Transparent;
            this.CouponMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CouponMoney.Location = new System.Drawing.Point(120, 491);
            this.CouponMoney.Name = "CouponMoney";
            this.CouponMoney.Size = new System.Drawing.Size(187, 14);
            this.CouponMoney.TabIndex = 69;
            this.CouponMoney.Text = "CouponPayMoney";
            this.CouponMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPos13
            // 
            this.labelPos13.AutoSize = true;
            this.labelPos13.BackColor = System.Drawing.Color.Transparent;
            this.labelPos13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos13.Location = new System.Drawing.Point(32, 488);
            this.labelPos13.Name = "labelPos13";
            this.labelPos13.Size = new System.Drawing.Size(97, 20);
            this.labelPos13.TabIndex = 68;
            this.labelPos13.Text = " 优惠券金额：";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos3.Location = new System.Drawing.Point(36, 269);
            this.labelPos3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(79, 20);
            this.labelPos3.TabIndex = 67;
            this.labelPos3.Text = "发券金额：";
            // 
            // VipChargeMoney
            // 
            this.VipChargeMoney.BackColor = System.Drawing.Color.Transparent;
            this.VipChargeMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.VipChargeMoney.Location = new System.Drawing.Point(119, 208);
            this.VipChargeMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.VipChargeMoney.Name = "VipChargeMoney";
            this.VipChargeMoney.Size = new System.Drawing.Size(187, 14);
            this.VipChargeMoney.TabIndex = 66;
            this.VipChargeMoney.Text = "VipChargeMoney";
            this.VipChargeMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.BackColor = System.Drawing.Color.Transparent;
            this.labelPos8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos8.Location = new System.Drawing.Point(35, 207);
            this.labelPos8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(79, 20);
            this.labelPos8.TabIndex = 65;
            this.labelPos8.Text = "充值金额：";
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Location = new System.Drawing.Point(181, 706);
            this.btnPrint.MouseDownImg = global::Calmebex.PosUI.Properties.Resources.button_1a8240;
            this.btnPrint.MouseUpImg = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(150, 50);
            this.btnPrint.TabIndex = 64;
            this.btnPrint.Text = "打印(P)";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // touchScreenButton1
            // 
            this.touchScreenButton1.BackColor = System.Drawing.Color.Transparent;
            this.touchScreenButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("touchScreenButton1.BackgroundImage")));
            this.touchScreenButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.touchScreenButton1.FlatAppearance.BorderSize = 0;
            this.touchScreenButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.touchScreenButton1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.touchScreenButton1.ForeColor = System.Drawing.Color.White;
            this.touchScreenButton1.Location = new System.Drawing.Point(35, 706);
            this.touchScreenButton1.MouseDownImg = ((System.Drawing.Image)(resources.GetObject("touchScreenButton1.MouseDownImg")));
            this.touchScreenButton1.MouseUpImg = ((System.Drawing.Image)(resources.GetObject("touchScreenButton1.MouseUpImg")));
            this.touchScreenButton1.Name = "touchScreenButton1";
            this.touchScreenButton1.Size = new System.Drawing.Size(150, 50);
            this.touchScreenButton1.TabIndex = 63;
            this.touchScreenButton1.Text = "取  消";
            this.touchScreenButton1.UseVisualStyleBackColor = false;
            this.touchScreenButton1.Click += new System.EventHandler(this.buttonPos1_Click);
            // 
            // PreMoney
            // 
            this.PreMoney.BackColor = System.Drawing.Color.Transparent;
            this.PreMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.PreMoney.Location = new System.Drawing.Point(119, 252);
            this.PreMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PreMoney.Name = "PreMoney";
            this.PreMoney.Size = new System.Drawing.Size(187, 14);
            this.PreMoney.TabIndex = 60;
            this.PreMoney.Text = "PreMoney";
            this.PreMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPos40
            // 
            this.labelPos40.AutoSize = true;
            this.labelPos40.BackColor = System.Drawing.Color.Transparent;
            this.labelPos40.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos40.Location = new System.Drawing.Point(36, 250);
            this.labelPos40.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos40.Name = "labelPos40";
            this.labelPos40.Size = new System.Drawing.Size(79, 20);
            this.labelPos40.TabIndex = 59;
            this.labelPos40.Text = "抹零金额：";
            // 
            // CashMoney
            // 
            this.CashMoney.BackColor = System.Drawing.Color.Transparent;
            this.CashMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CashMoney.Location = new System.Drawing.Point(119, 451);
            this.CashMoney.Name = "CashMoney";
            this.CashMoney.Size = new System.Drawing.Size(187, 14);
            this.CashMoney.TabIndex = 58;
            this.CashMoney.Text = "CashMoney";
            this.CashMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPos38
            // 
            this.labelPos38.AutoSize = true;
            this.labelPos38.BackColor = System.Drawing.Color.Transparent;
            this.labelPos38.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos38.Location = new System.Drawing.Point(34, 383);
            this.labelPos38.Name = "labelPos38";
            this.labelPos38.Size = new System.Drawing.Size(93, 20);
            this.labelPos38.TabIndex = 57;
            this.labelPos38.Text = "挂往来金额：";
            // 
            // DealBTypeMoney
            // 
            this.DealBTypeMoney.BackColor = System.Drawing.Color.Transparent;
            this.DealBTypeMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.DealBTypeMoney.Location = new System.Drawing.Point(119, 387);
            this.DealBTypeMoney.Name = "DealBTypeMoney";
            this.DealBTypeMoney.Size = new System.Drawing.Size(187, 14);
            this.DealBTypeMoney.TabIndex = 56;
            this.DealBTypeMoney.Text = "DealBTypeMoney";
            this.DealBTypeMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPos36
            // 
            this.labelPos36.AutoSize = true;
            this.labelPos36.BackColor = System.Drawing.Color.Transparent;
            this.labelPos36.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos36.Location = new System.Drawing.Point(34, 407);
            this.labelPos36.Name = "labelPos36";
            this.labelPos36.Size = new System.Drawing.Size(93, 20);
            this.labelPos36.TabIndex = 55;
            this.labelPos36.Text = "支付宝金额：";
            // 
            // labelPos34
            // 
            this.labelPos34.AutoSize = true;
            this.labelPos34.BackColor = System.Drawing.Color.Transparent;
            this.labelPos34.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.labelPos34.Location = new System.Drawing.Point(137, 17);
            this.labelPos34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos34.Name = "labelPos34";
            this.labelPos34.Size = new System.Drawing.Size(52, 14);
            this.labelPos34.TabIndex = 54;
            this.labelPos34.Text = "交班单";
            // 
            // CashDiffMoney
            // 
            this.CashDiffMoney.BackColor = System.Drawing.Color.Transparent;
            this.CashDiffMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CashDiffMoney.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.CashDiffMoney.Location = new System.Drawing.Point(119, 661);
            this.CashDiffMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CashDiffMoney.Name = "CashDiffMoney";
            this.CashDiffMoney.Size = new System.Drawing.Size(187, 14);
            this.CashDiffMoney.TabIndex = 52;
            this.CashDiffMoney.Text = "CashDiffMoney";
            this.CashDiffMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CashOutMoney
            // 
            this.CashOutMoney.BackColor = System.Drawing.Color.Transparent;
            this.CashOutMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CashOutMoney.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.CashOutMoney.Location = new System.Drawing.Point(119, 638);
            this.CashOutMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CashOutMoney.Name = "CashOutMoney";
            this.CashOutMoney.Size = new System.Drawing.Size(187, 14);
            this.CashOutMoney.TabIndex = 51;
            this.CashOutMoney.Text = "CashOutMoney";
            this.CashOutMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ChangeMoney
            // 
            this.ChangeMoney.BackColor = System.Drawing.Color.Transparent;
            this.ChangeMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.ChangeMoney.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.ChangeMoney.Location = new System.Drawing.Point(119, 614);
            this.ChangeMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ChangeMoney.Name = "ChangeMoney";
            this.ChangeMoney.Size = new System.Drawing.Size(187, 14);
            this.ChangeMoney.TabIndex = 50;
            this.ChangeMoney.Text = "ChangeMoney";
            this.ChangeMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CashTotalMoney
            // 
            this.CashTotalMoney.BackColor = System.Drawing.Color.Transparent;
            this.CashTotalMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CashTotalMoney.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.CashTotalMoney.Location = new System.Drawing.Point(119, 590);
            this.CashTotalMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CashTotalMoney.Name = "CashTotalMoney";
            this.CashTotalMoney.Size = new System.Drawing.Size(187, 14);
            this.CashTotalMoney.TabIndex = 49;
            this.CashTotalMoney.Text = "CashTotalMoney";
            this.CashTotalMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CashInMoney
            // 
            this.CashInMoney.BackColor = System.Drawing.Color.Transparent;
            this.CashInMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CashInMoney.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.CashInMoney.Location = new System.Drawing.Point(119, 567);
            this.CashInMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CashInMoney.Name = "CashInMoney";
            this.CashInMoney.Size = new System.Drawing.Size(187, 14);
            this.CashInMoney.TabIndex = 48;
            this.CashInMoney.Text = "CashInMoney";
            this.CashInMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // AliPayMoney
            // 
            this.AliPayMoney.BackColor = System.Drawing.Color.Transparent;
            this.AliPayMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.AliPayMoney.Location = new System.Drawing.Point(119, 411);
            this.AliPayMoney.Name = "AliPayMoney";
            this.AliPayMoney.Size = new System.Drawing.Size(187, 14);
            this.AliPayMoney.TabIndex = 47;
            this.AliPayMoney.Text = "AliPayMoney";
            this.AliPayMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // WxMoney
            // 
            this.WxMoney.BackColor = System.Drawing.Color.Transparent;
            this.WxMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.WxMoney.Location = new System.Drawing.Point(119, 366);
            this.WxMoney.Name = "WxMoney";
            this.WxMoney.Size = new System.Drawing.Size(187, 14);
            this.WxMoney.TabIndex = 46;
            this.WxMoney.Text = "WxMoney";
            this.WxMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // VipCardMoney
            // 
            this.VipCardMoney.BackColor = System.Drawing.Color.Transparent;
            this.VipCardMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.VipCardMoney.Location = new System.Drawing.Point(119, 343);
            this.VipCardMoney.Name = "VipCardMoney";
            this.VipCardMoney.Size = new System.Drawing.Size(187, 14);
            this.VipCardMoney.TabIndex = 45;
            this.VipCardMoney.Text = "VipCardMoney";
            this.VipCardMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BankMoney
            // 
            this.BankMoney.BackColor = System.Drawing.Color.Transparent;
            this.BankMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.BankMoney.Location = new System.Drawing.Point(119, 322);
            this.BankMoney.Name = "BankMoney";
            this.BankMoney.Size = new System.Drawing.Size(187, 14);
            this.BankMoney.TabIndex = 44;
            this.BankMoney.Text = "BankMoney";
            this.BankMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPos24
            // 
            this.labelPos24.AutoSize = true;
            this.labelPos24.BackColor = System.Drawing.Color.Transparent;
            this.labelPos24.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos24.Location = new System.Drawing.Point(31, 657);
            this.labelPos24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos24.Name = "labelPos24";
            this.labelPos24.Size = new System.Drawing.Size(83, 20);
            this.labelPos24.TabIndex = 41;
            this.labelPos24.Text = " 现金差异：";
            // 
            // labelPos23
            // 
            this.labelPos23.AutoSize = true;
            this.labelPos23.BackColor = System.Drawing.Color.Transparent;
            this.labelPos23.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos23.Location = new System.Drawing.Point(31, 634);
            this.labelPos23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos23.Name = "labelPos23";
            this.labelPos23.Size = new System.Drawing.Size(83, 20);
            this.labelPos23.TabIndex = 40;
            this.labelPos23.Text = " 现金出款：";
            // 
            // labelPos22
            // 
            this.labelPos22.AutoSize = true;
            this.labelPos22.BackColor = System.Drawing.Color.Transparent;
            this.labelPos22.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos22.Location = new System.Drawing.Point(31, 610);
            this.labelPos22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos22.Name = "labelPos22";
            this.labelPos22.Size = new System.Drawing.Size(83, 20);
            this.labelPos22.TabIndex = 39;
            this.labelPos22.Text = " 现金找零：";
            // 
            // labelPos21
            // 
            this.labelPos21.AutoSize = true;
            this.labelPos21.BackColor = System.Drawing.Color.Transparent;
            this.labelPos21.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos21.Location = new System.Drawing.Point(31, 586);
            this.labelPos21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos21.Name = "labelPos21";
            this.labelPos21.Size = new System.Drawing.Size(83, 20);
            this.labelPos21.TabIndex = 38;
            this.labelPos21.Text = " 现金收款：";
            // 
            // labelPos20
            // 
            this.labelPos20.AutoSize = true;
            this.labelPos20.BackColor = System.Drawing.Color.Transparent;
            this.labelPos20.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos20.Location = new System.Drawing.Point(31, 563);
            this.labelPos20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos20.Name = "labelPos20";
            this.labelPos20.Size = new System.Drawing.Size(83, 20);
            this.labelPos20.TabIndex = 37;
            this.labelPos20.Text = " 现金入款：";
            // 
            // labelPos18
            // 
            this.labelPos18.AutoSize = true;
            this.labelPos18.BackColor = System.Drawing.Color.Transparent;
            this.labelPos18.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos18.Location = new System.Drawing.Point(31, 447);
            this.labelPos18.Name = "labelPos18";
            this.labelPos18.Size = new System.Drawing.Size(83, 20);
            this.labelPos18.TabIndex = 35;
            this.labelPos18.Text = " 现金金额：";
            // 
            // labelPos17
            // 
            this.labelPos17.AutoSize = true;
            this.labelPos17.BackColor = System.Drawing.Color.Transparent;
            this.labelPos17.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos17.Location = new System.Drawing.Point(31, 362);
            this.labelPos17.Name = "labelPos17";
            this.labelPos17.Size = new System.Drawing.Size(83, 20);
            this.labelPos17.TabIndex = 34;
            this.labelPos17.Text = " 微信金额：";
            // 
            // labelPos16
            // 
            this.labelPos16.AutoSize = true;
            this.labelPos16.BackColor = System.Drawing.Color.Transparent;
            this.labelPos16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos16.Location = new System.Drawing.Point(31, 339);
            this.labelPos16.Name = "labelPos16";
            this.labelPos16.Size = new System.Drawing.Size(83, 20);
            this.labelPos16.TabIndex = 33;
            this.labelPos16.Text = " 储值金额：";
            // 
            // labelPos12
            // 
            this.labelPos12.AutoSize = true;
            this.labelPos12.BackColor = System.Drawing.Color.Transparent;
            this.labelPos12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos12.Location = new System.Drawing.Point(31, 318);
            this.labelPos12.Name = "labelPos12";
            this.labelPos12.Size = new System.Drawing.Size(83, 20);
            this.labelPos12.TabIndex = 32;
            this.labelPos12.Text = " 银联金额：";
            // 
            // lblIsClear
            // 
            this.lblIsClear.BackColor = System.Drawing.Color.Transparent;
            this.lblIsClear.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblIsClear.Location = new System.Drawing.Point(119, 689);
            this.lblIsClear.Name = "lblIsClear";
            this.lblIsClear.Size = new System.Drawing.Size(187, 14);
            this.lblIsClear.TabIndex = 30;
            this.lblIsClear.Text = "labelPos30";
            this.lblIsClear.Visible = false;
            // 
            // TotalInMoney
            // 
            this.TotalInMoney.BackColor = System.Drawing.Color.Transparent;
            this.TotalInMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.TotalInMoney.Location = new System.Drawing.Point(119, 291);
            this.TotalInMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.TotalInMoney.Name = "TotalInMoney";
            this.TotalInMoney.Size = new System.Drawing.Size(187, 14);
            this.TotalInMoney.TabIndex = 26;
            this.TotalInMoney.Text = "TotalInMoney";
            this.TotalInMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PreferenceMoney
            // 
            this.PreferenceMoney.BackColor = System.Drawing.Color.Transparent;
            this.PreferenceMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.PreferenceMoney.Location = new System.Drawing.Point(119, 230);
            this.PreferenceMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PreferenceMoney.Name = "PreferenceMoney";
            this.PreferenceMoney.Size = new System.Drawing.Size(187, 14);
            this.PreferenceMoney.TabIndex = 25;
            this.PreferenceMoney.Text = "PreferenceMoney";
            this.PreferenceMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TotalMoney
            // 
            this.TotalMoney.BackColor = System.Drawing.Color.Transparent;
            this.TotalMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.TotalMoney.Location = new System.Drawing.Point(119, 187);
            this.TotalMoney.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.TotalMoney.Name = "TotalMoney";
            this.TotalMoney.Size = new System.Drawing.Size(187, 14);
            this.TotalMoney.TabIndex = 24;
            this.TotalMoney.Text = "TotalMoney";
            this.TotalMoney.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PosName
            // 
            this.PosName.BackColor = System.Drawing.Color.Transparent;
            this.PosName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.PosName.Location = new System.Drawing.Point(119, 161);
            this.PosName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PosName.Name = "PosName";
            this.PosName.Size = new System.Drawing.Size(187, 14);
            this.PosName.TabIndex = 22;
            this.PosName.Text = "PosName";
            // 
            // PosUserCode
            // 
            this.PosUserCode.BackColor = System.Drawing.Color.Transparent;
            this.PosUserCode.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.PosUserCode.Location = new System.Drawing.Point(119, 137);
            this.PosUserCode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PosUserCode.Name = "PosUserCode";
            this.PosUserCode.Size = new System.Drawing.Size(187, 14);
            this.PosUserCode.TabIndex = 21;
            this.PosUserCode.Text = "PosUserCode";
            // 
            // EndTime
            // 
            this.EndTime.BackColor = System.Drawing.Color.Transparent;
            this.EndTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.EndTime.Location = new System.Drawing.Point(119, 113);
            this.EndTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EndTime.Name = "EndTime";
            this.EndTime.Size = new System.Drawing.Size(187, 14);
            this.EndTime.TabIndex = 20;
            this.EndTime.Text = "EndTime";
            // 
            // StartTime
            // 
            this.StartTime.BackColor = System.Drawing.Color.Transparent;
            this.StartTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.StartTime.Location = new System.Drawing.Point(119, 89);
            this.StartTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.StartTime.Name = "StartTime";
            this.StartTime.Size = new System.Drawing.Size(187, 14);
            this.StartTime.TabIndex = 19;
            this.StartTime.Text = "StartTime";
            // 
            // EFullName
            // 
            this.EFullName.BackColor = System.Drawing.Color.Transparent;
            this.EFullName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.EFullName.Location = new System.Drawing.Point(119, 65);
            this.EFullName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EFullName.Name = "EFullName";
            this.EFullName.Size = new System.Drawing.Size(187, 14);
            this.EFullName.TabIndex = 17;
            this.EFullName.Text = "EFullName";
            // 
            // EUserCode
            // 
            this.EUserCode.BackColor = System.Drawing.Color.Transparent;
            this.EUserCode.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.EUserCode.Location = new System.Drawing.Point(119, 41);
            this.EUserCode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EUserCode.Name = "EUserCode";
            this.EUserCode.Size = new System.Drawing.Size(187, 14);
            this.EUserCode.TabIndex = 16;
            this.EUserCode.Text = "EUserCode";
            // 
            // labelPos15
            // 
            this.labelPos15.AutoSize = true;
            this.labelPos15.BackColor = System.Drawing.Color.Transparent;
            this.labelPos15.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos15.Location = new System.Drawing.Point(31, 685);
            this.labelPos15.Name = "labelPos15";
            this.labelPos15.Size = new System.Drawing.Size(72, 20);
            this.labelPos15.TabIndex = 14;
            this.labelPos15.Text = " 交班状态:";
            this.labelPos15.Visible = false;
            // 
            // labelPos11
            // 
            this.labelPos11.AutoSize = true;
            this.labelPos11.BackColor = System.Drawing.Color.Transparent;
            this.labelPos11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos11.Location = new System.Drawing.Point(32, 289);
            this.labelPos11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos11.Name = "labelPos11";
            this.labelPos11.Size = new System.Drawing.Size(83, 20);
            this.labelPos11.TabIndex = 10;
            this.labelPos11.Text = " 实收金额：";
            // 
            // labelPos10
            // 
            this.labelPos10.AutoSize = true;
            this.labelPos10.BackColor = System.Drawing.Color.Transparent;
            this.labelPos10.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos10.Location = new System.Drawing.Point(31, 229);
            this.labelPos10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos10.Name = "labelPos10";
            this.labelPos10.Size = new System.Drawing.Size(83, 20);
            this.labelPos10.TabIndex = 9;
            this.labelPos10.Text = " 优惠金额：";
            // 
            // labelPos9
            // 
            this.labelPos9.AutoSize = true;
            this.labelPos9.BackColor = System.Drawing.Color.Transparent;
            this.labelPos9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos9.Location = new System.Drawing.Point(31, 185);
            this.labelPos9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(83, 20);
            this.labelPos9.TabIndex = 8;
            this.labelPos9.Text = " 销售总额：";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.BackColor = System.Drawing.Color.Transparent;
            this.labelPos7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos7.Location = new System.Drawing.Point(31, 157);
            this.labelPos7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(87, 20);
            this.labelPos7.TabIndex = 6;
            this.labelPos7.Text = " POS 名称：";
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.BackColor = System.Drawing.Color.Transparent;
            this.labelPos6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos6.Location = new System.Drawing.Point(31, 133);
            this.labelPos6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(87, 20);
            this.labelPos6.TabIndex = 5;
            this.labelPos6.Text = " POS 编号：";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.BackColor = System.Drawing.Color.Transparent;
            this.labelPos5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos5.Location = new System.Drawing.Point(31, 109);
            this.labelPos5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(83, 20);
            this.labelPos5.TabIndex = 4;
            this.labelPos5.Text = " 终止时间：";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.BackColor = System.Drawing.Color.Transparent;
            this.labelPos4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos4.Location = new System.Drawing.Point(31, 85);
            this.labelPos4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(83, 20);
            this.labelPos4.TabIndex = 3;
            this.labelPos4.Text = " 起始时间：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = System.Drawing.Color.Transparent;
            this.labelPos2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos2.Location = new System.Drawing.Point(31, 61);
            this.labelPos2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(83, 20);
            this.labelPos2.TabIndex = 1;
            this.labelPos2.Text = " 职员名称：";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.labelPos1.Location = new System.Drawing.Point(31, 37);
            this.labelPos1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(83, 20);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = " 职员编号：";
            // 
            // ClearPosForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(343, 761);
            this.ControlBox = false;
            this.Controls.Add(this.CustomPay2Money);
            this.Controls.Add(this.CustomPay1Money);
            this.Controls.Add(this.labelCampusCard);
            this.Controls.Add(this.labelOneCard);
            this.Controls.Add(this.labelPos14);
            this.Controls.Add(this.AllInPayMoney);
            this.Controls.Add(this.JFPayMoney);
            this.Controls.Add(this.labelPos19);
            this.Controls.Add(this.CouponOutMoney);
            this.Controls.Add(this.CouponMoney);
            this.Controls.Add(this.labelPos13);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.VipChargeMoney);
            this.Controls.Add(this.labelPos8);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.touchScreenButton1);
            this.Controls.Add(this.PreMoney);
            this.Controls.Add(this.labelPos40);
            this.Controls.Add(this.CashMoney);
            this.Controls.Add(this.labelPos38);
            this.Controls.Add(this.DealBTypeMoney);
            this.Controls.Add(this.labelPos36);
            this.Controls.Add(this.labelPos34);
            this.Controls.Add(this.CashDiffMoney);
            this.Controls.Add(this.CashOutMoney);
            this.Controls.Add(this.ChangeMoney);
            this.Controls.Add(this.CashTotalMoney);
            this.Controls.Add(this.CashInMoney);
            this.Controls.Add(this.AliPayMoney);
            this.Controls.Add(this.WxMoney);
            this.Controls.Add(this.VipCardMoney);
            this.Controls.Add(this.BankMoney);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelPos24);
            this.Controls.Add(this.labelPos23);
            this.Controls.Add(this.labelPos22);
            this.Controls.Add(this.labelPos21);
            this.Controls.Add(this.labelPos20);
            this.Controls.Add(this.labelPos18);
            this.Controls.Add(this.labelPos17);
            this.Controls.Add(this.labelPos16);
            this.Controls.Add(this.labelPos12);
            this.Controls.Add(this.lblIsClear);
            this.Controls.Add(this.TotalInMoney);
            this.Controls.Add(this.PreferenceMoney);
            this.Controls.Add(this.TotalMoney);
            this.Controls.Add(this.PosName);
            this.Controls.Add(this.PosUserCode);
            this.Controls.Add(this.EndTime);
            this.Controls.Add(this.StartTime);
            this.Controls.Add(this.EFullName);
            this.Controls.Add(this.EUserCode);
            this.Controls.Add(this.labelPos15);
            this.Controls.Add(this.labelPos11);
            this.Controls.Add(this.labelPos10);
            this.Controls.Add(this.labelPos9);
            this.Controls.Add(this.labelPos7);
            this.Controls.Add(this.labelPos6);
            this.Controls.Add(this.labelPos5);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.labelPos1);
            this.Name = "ClearPosForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ClearPosForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos9;
        private ZalneVio.Controls.LabelPos labelPos10;
        private ZalneVio.Controls.LabelPos labelPos11;
        private ZalneVio.Controls.LabelPos labelPos15;
        private ZalneVio.Controls.LabelPos EUserCode;
        private ZalneVio.Controls.LabelPos EFullName;
        private ZalneVio.Controls.LabelPos StartTime;
        private ZalneVio.Controls.LabelPos EndTime;
        private ZalneVio.Controls.LabelPos PosUserCode;
        private ZalneVio.Controls.LabelPos PosName;
        private ZalneVio.Controls.LabelPos TotalMoney;
        private ZalneVio.Controls.LabelPos PreferenceMoney;
        private ZalneVio.Controls.LabelPos TotalInMoney;
        private ZalneVio.Controls.LabelPos lblIsClear;
        private ZalneVio.Controls.LabelPos labelPos12;
        private ZalneVio.Controls.LabelPos labelPos16;
        private ZalneVio.Controls.LabelPos labelPos17;
        private ZalneVio.Controls.LabelPos labelPos18;
        private ZalneVio.Controls.LabelPos labelPos20;
        private ZalneVio.Controls.LabelPos labelPos21;
        private ZalneVio.Controls.LabelPos labelPos22;
        private ZalneVio.Controls.LabelPos labelPos23;
        private ZalneVio.Controls.LabelPos labelPos24;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private ZalneVio.Controls.LabelPos BankMoney;
        private ZalneVio.Controls.LabelPos VipCardMoney;
        private ZalneVio.Controls.LabelPos WxMoney;
        private ZalneVio.Controls.LabelPos AliPayMoney;
        private ZalneVio.Controls.LabelPos CashInMoney;
        private ZalneVio.Controls.LabelPos CashTotalMoney;
        private ZalneVio.Controls.LabelPos ChangeMoney;
        private ZalneVio.Controls.LabelPos CashOutMoney;
        private ZalneVio.Controls.LabelPos CashDiffMoney;
        private ZalneVio.Controls.LabelPos labelPos34;
        private ZalneVio.Controls.LabelPos DealBTypeMoney;
        private ZalneVio.Controls.LabelPos labelPos36;
        private ZalneVio.Controls.LabelPos CashMoney;
        private ZalneVio.Controls.LabelPos labelPos38;
        private ZalneVio.Controls.LabelPos PreMoney;
        private ZalneVio.Controls.LabelPos labelPos40;
        private ZalneVio.Controls.TouchScreenControl.TouchScreenButton touchScreenButton1;
        private ZalneVio.Controls.TouchScreenControl.TouchScreenButton btnPrint;
        private ZalneVio.Controls.LabelPos VipChargeMoney;
        private ZalneVio.Controls.LabelPos labelPos8;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos13;
        private ZalneVio.Controls.LabelPos CouponMoney;
        private ZalneVio.Controls.LabelPos CouponOutMoney;
        private ZalneVio.Controls.LabelPos JFPayMoney;
        private ZalneVio.Controls.LabelPos labelPos19;
        private ZalneVio.Controls.LabelPos labelPos14;
        private ZalneVio.Controls.LabelPos AllInPayMoney;
        private ZalneVio.Controls.LabelPos labelOneCard;
        private ZalneVio.Controls.LabelPos labelCampusCard;
        private ZalneVio.Controls.LabelPos CustomPay1Money;
        private ZalneVio.Controls.LabelPos CustomPay2Money;
    }
}
