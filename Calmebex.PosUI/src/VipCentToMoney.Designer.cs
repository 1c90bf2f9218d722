namespace Calmebex.PosUI
{
    partial class VipCentToMoney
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.txb_comment = new ZalneVio.Controls.TextBoxPosTouch();
            this.dtp_billDate = new ZalneVio.Controls.DateTimePickerPos();
            this.txb_AfterYeCent = new ZalneVio.Controls.TextBoxPosTouch();
            this.txb_AfterCzMoney = new ZalneVio.Controls.TextBoxPosTouch();
            this.txb_ChangeMoney = new ZalneVio.Controls.TextBoxPosTouch();
            this.txb_BeforeCzMoney = new ZalneVio.Controls.TextBoxPosTouch();
            this.txb_Bname = new ZalneVio.Controls.TextBoxPosTouch();
            this.txb_billCode = new ZalneVio.Controls.TextBoxPosTouch();
            this.lb_massge = new ZalneVio.Controls.LabelPos();
            this.labelPos14 = new ZalneVio.Controls.LabelPos();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txb_ChangeCent = new ZalneVio.Controls.TextBoxPosTouch();
            this.txb_BeforeYeCent = new ZalneVio.Controls.TextBoxPosTouch();
            this.txb_VipCardCode = new ZalneVio.Controls.TextBoxPosTouch();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos11 = new ZalneVio.Controls.LabelPos();
            this.lb_vipCardId = new ZalneVio.Controls.LabelPos();
            this.labelPos10 = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BorderColor = System.Drawing.Color.Empty;
            this.panelPos1.BorderVisible = true;
            this.panelPos1.Controls.Add(this.txb_comment);
            this.panelPos1.Controls.Add(this.dtp_billDate);
            this.panelPos1.Controls.Add(this.txb_AfterYeCent);
            this.panelPos1.Controls.Add(this.txb_AfterCzMoney);
            this.panelPos1.Controls.Add(this.txb_ChangeMoney);
            this.panelPos1.Controls.Add(this.txb_BeforeCzMoney);
            this.panelPos1.Controls.Add(this.txb_Bname);
            this.panelPos1.Controls.Add(this.txb_billCode);
            this.panelPos1.Controls.Add(this.lb_massge);
            this.panelPos1.Controls.Add(this.labelPos14);
            this.panelPos1.Controls.Add(this.btnCancel);
            this.panelPos1.Controls.Add(this.btnOK);
            this.panelPos1.Controls.Add(this.txb_ChangeCent);
            this.panelPos1.Controls.Add(this.txb_BeforeYeCent);
            this.panelPos1.Controls.Add(this.txb_VipCardCode);
            this.panelPos1.Controls.Add(this.labelPos8);
            this.panelPos1.Controls.Add(this.labelPos9);
            this.panelPos1.Controls.Add(this.labelPos4);
            this.panelPos1.Controls.Add(this.labelPos11);
            this.panelPos1.Controls.Add(this.lb_vipCardId);
            this.panelPos1.Controls.Add(this.labelPos10);
            this.panelPos1.Controls.Add(this.labelPos7);
            this.panelPos1.Controls.Add(this.labelPos5);
            this.panelPos1.Controls.Add(this.labelPos3);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Controls.Add(this.labelPos6);
            this.panelPos1.Location = new System.Drawing.Point(0, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(704, 514);
            this.panelPos1.TabIndex = 1;
            // 
            // txb_comment
            // 
            this.txb_comment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_comment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_comment.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_comment.Location = new System.Drawing.Point(163, 352);
            this.txb_comment.Name = "txb_comment";
            this.txb_comment.Size = new System.Drawing.Size(497, 42);
            this.txb_comment.TabIndex = 4;
            // 
            // dtp_billDate
            // 
            this.dtp_billDate.CustomFormat = "yyyy-MM-dd";
            this.dtp_billDate.Enabled = false;
            this.dtp_billDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_billDate.Location = new System.Drawing.Point(165, 69);
            this.dtp_billDate.Name = "dtp_billDate";
            this.dtp_billDate.Size = new System.Drawing.Size(165, 21);
            this.dtp_billDate.TabIndex = 112;
            // 
            // txb_AfterYeCent
            // 
            this.txb_AfterYeCent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_AfterYeCent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_AfterYeCent.Enabled = false;
            this.txb_AfterYeCent.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_AfterYeCent.Location = new System.Drawing.Point(163, 301);
            this.txb_AfterYeCent.Name = "txb_AfterYeCent";
            this.txb_AfterYeCent.ReadOnly = true;
            this.txb_AfterYeCent.Size = new System.Drawing.Size(179, 42);
            this.txb_AfterYeCent.TabIndex = 107;
            this.txb_AfterYeCent.TabStop = false;
            // 
            // txb_AfterCzMoney
            // 
            this.txb_AfterCzMoney.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_AfterCzMoney.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_AfterCzMoney.Enabled = false;
            this.txb_AfterCzMoney.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_AfterCzMoney.Location = new System.Drawing.Point(481, 301);
            this.txb_AfterCzMoney.Name = "txb_AfterCzMoney";
            this.txb_AfterCzMoney.ReadOnly = true;
            this.txb_AfterCzMoney.Size = new System.Drawing.Size(179, 42);
            this.txb_AfterCzMoney.TabIndex = 106;
            this.txb_AfterCzMoney.TabStop = false;
            // 
            // txb_ChangeMoney
            // 
            this.txb_ChangeMoney.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_ChangeMoney.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_ChangeMoney.Enabled = false;
            this.txb_ChangeMoney.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_ChangeMoney.Location = new System.Drawing.Point(481, 251);
            this.txb_ChangeMoney.Name = "txb_ChangeMoney";
            this.txb_ChangeMoney.ReadOnly = true;
            this.txb_ChangeMoney.Size = new System.Drawing.Size(179, 42);
            this.txb_ChangeMoney.TabIndex = 105;
            this.txb_ChangeMoney.TabStop = false;
            // 
            // txb_BeforeCzMoney
            // 
            this.txb_BeforeCzMoney.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_BeforeCzMoney.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_BeforeCzMoney.Enabled = false;
            this.txb_BeforeCzMoney.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_BeforeCzMoney.Location = new System.Drawing.Point(481, 201);
            this.txb_BeforeCzMoney.Name = "txb_BeforeCzMoney";
            this.txb_BeforeCzMoney.ReadOnly = true;
            this.txb_BeforeCzMoney.Size = new System.Drawing.Size(179, 42);
            this.txb_BeforeCzMoney.TabIndex = 101;
            this.txb_BeforeCzMoney.TabStop = false;
            // 
            // txb_Bname
            // 
            this.txb_Bname.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_Bname.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_Bname.Enabled = false;
            this.txb_Bname.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_Bname.Location = new System.Drawing.Point(163, 152);
            this.txb_Bname.Name = "txb_Bname";
            this.txb_Bname.ReadOnly = true;
            this.txb_Bname.Size = new System.Drawing.Size(497, 42);
            this.txb_Bname.TabIndex = 100;
            this.txb_Bname.TabStop = false;
            // 
            // txb_billCode
            // 
            this.txb_billCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_billCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_billCode.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_billCode.Location = new System.Drawing.Point(404, 55);
            this.txb_billCode.Name = "txb_billCode";
            this.txb_billCode.ReadOnly = true;
            this.txb_billCode.Size = new System.Drawing.Size(255, 42);
            this.txb_billCode.TabIndex = 99;
            this.txb_billCode.TabStop = false;
            // 
            // lb_massge
            // 
            this.lb_massge.AutoSize = true;
            this.lb_massge.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lb_massge.ForeColor = System.Drawing.Color.Red;
            this.lb_massge.Location = new System.Drawing.Point(278, 405);
            this.lb_massge.Name = "lb_massge";
            this.lb_massge.Size = new System.Drawing.Size(86, 21);
            this.lb_massge.TabIndex = 98;
            this.lb_massge.Text = "兑换中.......";
            this.lb_massge.Visible = false;
            // 
            // labelPos14
            // 
            this.labelPos14.AutoSize = true;
            this.labelPos14.BackColor = System.Drawing.Color.Transparent;
            this.labelPos14.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelPos14.Location = new System.Drawing.Point(271, 11);
            this.labelPos14.Name = "labelPos14";
            this.labelPos14.Size = new System.Drawing.Size(134, 31);
            this.labelPos14.TabIndex = 97;
            this.labelPos14.Text = "积分转储值";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_9d9d9d;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(147, 435);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(130, 60);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取      消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(419, 435);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(150, 60);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确      定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txb_ChangeCent
            // 
            this.txb_ChangeCent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_ChangeCent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_ChangeCent.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_ChangeCent.Location = new System.Drawing.Point(163, 251);
            this.txb_ChangeCent.MaxLength = 9;
            this.txb_ChangeCent.Name = "txb_ChangeCent";
            this.txb_ChangeCent.Size = new System.Drawing.Size(179, 42);
            this.txb_ChangeCent.TabIndex = 3;
            this.txb_ChangeCent.Leave += new System.EventHandler(this.txb_ChangeCent_Leave);
            // 
            // txb_BeforeYeCent
            // 
            this.txb_BeforeYeCent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_BeforeYeCent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_BeforeYeCent.Enabled = false;
            this.txb_BeforeYeCent.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_BeforeYeCent.Location = new System.Drawing.Point(163, 201);
            this.txb_BeforeYeCent.Name = "txb_BeforeYeCent";
            this.txb_BeforeYeCent.ReadOnly = true;
            this.txb_BeforeYeCent.Size = new System.Drawing.Size(179, 42);
            this.txb_BeforeYeCent.TabIndex = 115;
            this.txb_BeforeYeCent.TabStop = false;
            // 
            // txb_VipCardCode
            // 
            this.txb_VipCardCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txb_VipCardCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_VipCardCode.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_VipCardCode.Location = new System.Drawing.Point(163, 104);
            this.txb_VipCardCode.Name = "txb_VipCardCode";
            this.txb_VipCardCode.Size = new System.Drawing.Size(496, 42);
            this.txb_VipCardCode.TabIndex = 2;
            this.txb_VipCardCode.Leave += new System.EventHandler(this.txb_VipCardCode_Leave);
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos8.Location = new System.Drawing.Point(351, 314);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(138, 21);
            this.labelPos8.TabIndex = 109;
            this.labelPos8.Text = "兑换后储值余额：";
            // 
            // labelPos9
            // 
            this.labelPos9.AutoSize = true;
            this.labelPos9.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos9.Location = new System.Drawing.Point(367, 263);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(122, 21);
            this.labelPos9.TabIndex = 108;
            this.labelPos9.Text = "本次兑换储值：";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos4.Location = new System.Drawing.Point(367, 213);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(122, 21);
            this.labelPos4.TabIndex = 104;
            this.labelPos4.Text = "此前储值余额：";
            // 
            // labelPos11
            // 
            this.labelPos11.AutoSize = true;
            this.labelPos11.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos11.Location = new System.Drawing.Point(112, 364);
            this.labelPos11.Name = "labelPos11";
            this.labelPos11.Size = new System.Drawing.Size(58, 21);
            this.labelPos11.TabIndex = 115;
            this.labelPos11.Text = "摘要：";
            // 
            // lb_vipCardId
            // 
            this.lb_vipCardId.AutoSize = true;
            this.lb_vipCardId.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lb_vipCardId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.lb_vipCardId.Location = new System.Drawing.Point(16, 104);
            this.lb_vipCardId.Name = "lb_vipCardId";
            this.lb_vipCardId.Size = new System.Drawing.Size(88, 21);
            this.lb_vipCardId.TabIndex = 113;
            this.lb_vipCardId.Text = "会员卡id值";
            this.lb_vipCardId.Visible = false;
            // 
            // labelPos10
            // 
            this.labelPos10.AutoSize = true;
            this.labelPos10.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos10.Location = new System.Drawing.Point(82, 68);
            this.labelPos10.Name = "labelPos10";
            this.labelPos10.Size = new System.Drawing.Size(90, 21);
            this.labelPos10.TabIndex = 111;
            this.labelPos10.Text = "单据日期：";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos7.Location = new System.Drawing.Point(33, 314);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(138, 21);
            this.labelPos7.TabIndex = 110;
            this.labelPos7.Text = "兑换后积分余额：";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos5.Location = new System.Drawing.Point(97, 164);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(74, 21);
            this.labelPos5.TabIndex = 103;
            this.labelPos5.Text = "持卡人：";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos3.Location = new System.Drawing.Point(49, 263);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(122, 21);
            this.labelPos3.TabIndex = 42;
            this.labelPos3.Text = "本次兑换积分：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos2.Location = new System.Drawing.Point(81, 213);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(90, 21);
            this.labelPos2.TabIndex = 41;
            this.labelPos2.Text = "积分余额：";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos1.Location = new System.Drawing.Point(113, 116);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(58, 21);
            this.labelPos1.TabIndex = 40;
            this.labelPos1.Text = "卡号：";
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelPos6.Location = new System.Drawing.Point(355, 68);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(58, 21);
            this.labelPos6.TabIndex = 102;
            this.labelPos6.Text = "单号：";
            // 
            // VipCentToMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 545);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos1);
            this.KeyPreview = true;
            this.Name = "VipCentToMoney";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VipCentToMoneyForm";
            this.Load += new System.EventHandler(this.VipCentToMoney_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VipCentToMoney_KeyDown);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.LabelPos labelPos14;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private ZalneVio.Controls.TextBoxPosTouch txb_ChangeCent;
        private ZalneVio.Controls.TextBoxPosTouch txb_BeforeYeCent;
        private ZalneVio.Controls.TextBoxPosTouch txb_VipCardCode;
        private ZalneVio.Controls.LabelPos lb_massge;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos8;
        private ZalneVio.Controls.LabelPos labelPos9;
        private ZalneVio.Controls.TextBoxPosTouch txb_AfterYeCent;
        private ZalneVio.Controls.TextBoxPosTouch txb_AfterCzMoney;
        private ZalneVio.Controls.TextBoxPosTouch txb_ChangeMoney;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.TextBoxPosTouch txb_BeforeCzMoney;
        private ZalneVio.Controls.TextBoxPosTouch txb_Bname;
        private ZalneVio.Controls.TextBoxPosTouch txb_billCode;
        private ZalneVio.Controls.DateTimePickerPos dtp_billDate;
        private ZalneVio.Controls.LabelPos labelPos10;
        private ZalneVio.Controls.LabelPos lb_vipCardId;
        private ZalneVio.Controls.LabelPos labelPos11;
        private ZalneVio.Controls.TextBoxPosTouch txb_comment;
    }
}
