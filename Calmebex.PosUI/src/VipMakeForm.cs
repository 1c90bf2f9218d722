/*
 * Dialog that issues a new member card: the cashier fills in holder details, picks a card type,
 * and on OK the details are posted to a remote service, after which the returned card id is
 * written to a physical card through AutoVipHelper. The helper starts in the constructor and
 * raises OnVipReaded with an id, which is kept in existsvipcardid. On OK that id is looked up so
 * the user can be warned before the card is bound to a different code. On Load the combo boxes get
 * fixed value tables and the issuer, unit and dates get their defaults. The card-type selector
 * fills in the discount, points, given points and end date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosBLL;
namespace Calmebex.PosUI
{
    public class VipMakeForm : Calmebex.PosSkin.SkinForm

    {
        private ZalneVio.Controls.LabelPos lblCash;
        private ZalneVio.Controls.LabelPos lblBankCard;
        private ZalneVio.Controls.PanelPos panelBalance;
        private ZalneVio.Controls.LabelPos lblPreference;
        internal ZalneVio.Controls.TextBoxPos txt_bpostcode;
        private ZalneVio.Controls.LabelPos lblVipMoney;
        private ZalneVio.Controls.LabelPos lblBankCardNo;
        internal ZalneVio.Controls.TextBoxPos txb_cardtypediscount;
        internal ZalneVio.Controls.TextBoxPos txb_vipcardcode;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos btnOk;
        internal ZalneVio.Controls.TextBoxPos txb_etypeid;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos3;
        internal ZalneVio.Controls.TextBoxPos txb_btrade;
        private ZalneVio.Controls.LabelPos labelPos4;
        internal ZalneVio.Controls.TextBoxPos txb_btel;
        private ZalneVio.Controls.LabelPos labelPos5;
        internal ZalneVio.Controls.TextBoxPos txb_btypeid;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos8;
        internal ZalneVio.Controls.TextBoxPos txb_bidcard;
        private ZalneVio.Controls.LabelPos labelPos9;
        internal ZalneVio.Controls.TextBoxPos txb_baddr;
        private ZalneVio.Controls.LabelPos labelPos10;
        internal ZalneVio.Controls.TextBoxPos txb_pycode;
        private ZalneVio.Controls.LabelPos labelPos11;
        internal ZalneVio.Controls.TextBoxPos txb_bname;
        private ZalneVio.Controls.LabelPos labelPos12;
        private ZalneVio.Controls.LabelPos labelPos13;
        internal ZalneVio.Controls.TextBoxPos txb_endcent;
        private ZalneVio.Controls.LabelPos labelPos15;
        private ZalneVio.Controls.LabelPos labelPos16;
        internal ZalneVio.Controls.TextBoxPos txb_comment;
        private ZalneVio.Controls.LabelPos labelPos17;
        private ZalneVio.Controls.CheckBoxPos chk_iscz;
        private ZalneVio.Controls.DateTimePickerPos dtp_enddate;
        private ZalneVio.Controls.DateTimePickerPos dtp_createdate;
        private ZalneVio.Controls.ComboBoxPos cmb_deleted;
        private ZalneVio.Controls.ComboBoxPos cmb_bsex;
        private ZalneVio.Controls.CheckBoxPos chk_ifjf;
        private TextBox txb_vipcardtypeid;
        private ZalneVio.Controls.DateTimePickerPos dtp_bbirthday;
        private ZalneVio.Controls.ComboBoxPos cmb_discounttype;
        private ZalneVio.Controls.LabelPos lblvipsuccess;
        /// <summary>
        /// Created by StartReadCard and replaced on each call to it; it is disposed in
        /// helper_OnVipReaded after a read, and its DoWriteCard is used by btnOk_Click after a
        /// successful create.
        /// </summary>
        private AutoVipHelper helper;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stays null in this class, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The wiring here matters to the logic below: txb_vipcardtypeid is read-only and only
        /// changes through Enter or a double-click; the Leave handlers on the name box and the
        /// issue-date picker keep the pinyin code and the end date in step; and KeyPreview is on so
        /// the form's KeyDown sees Escape. The design-time values of both date pickers are
        /// overwritten in InitialOtherControl on Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VipMakeForm));
            this.lblCash = new ZalneVio.Controls.LabelPos();
            this.lblBankCard = new ZalneVio.Controls.LabelPos();
            this.panelBalance = new ZalneVio.Controls.PanelPos();
            this.lblvipsuccess = new ZalneVio.Controls.LabelPos();
            this.cmb_discounttype = new ZalneVio.Controls.ComboBoxPos();
            this.dtp_bbirthday = new ZalneVio.Controls.DateTimePickerPos();
            this.txb_vipcardtypeid = new System.Windows.Forms.TextBox();
            this.chk_ifjf = new ZalneVio.Controls.CheckBoxPos();
            this.cmb_bsex = new ZalneVio.Controls.ComboBoxPos();
            this.cmb_deleted = new ZalneVio.Controls.ComboBoxPos();
            this.dtp_createdate = new ZalneVio.Controls.DateTimePickerPos();
            this.dtp_enddate = new ZalneVio.Controls.DateTimePickerPos();
            this.chk_iscz = new ZalneVio.Controls.CheckBoxPos();
            this.txb_comment = new ZalneVio.Controls.TextBoxPos();
            this.labelPos17 = new ZalneVio.Controls.LabelPos();
            this.txb_endcent = new ZalneVio.Controls.TextBoxPos();
            this.labelPos15 = new ZalneVio.Controls.LabelPos();
            this.labelPos16 = new ZalneVio.Controls.LabelPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.txb_bidcard = new ZalneVio.Controls.TextBoxPos();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.txb_baddr = new ZalneVio.Controls.TextBoxPos();
            this.labelPos10 = new ZalneVio.Controls.LabelPos();
            this.txb_pycode = new ZalneVio.Controls.TextBoxPos();
            this.labelPos11 = new ZalneVio.Controls.LabelPos();
            this.txb_bname = new ZalneVio.Controls.TextBoxPos();
            this.labelPos12 = new ZalneVio.Controls.LabelPos();
            this.labelPos13 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.txb_btrade = new ZalneVio.Controls.TextBoxPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.txb_btel = new ZalneVio.Controls.TextBoxPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.txb_btypeid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.txb_etypeid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.lblPreference = new ZalneVio.Controls.LabelPos();
            this.txt_bpostcode = new ZalneVio.Controls.TextBoxPos();
            this.lblVipMoney = new ZalneVio.Controls.LabelPos();
            this.lblBankCardNo = new ZalneVio.Controls.LabelPos();
            this.txb_cardtypediscount = new ZalneVio.Controls.TextBoxPos();
            this.txb_vipcardcode = new ZalneVio.Controls.TextBoxPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.panelBalance.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.BackColor = System.Drawing.Color.Transparent;
            this.lblCash.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCash.Location = new System.Drawing.Point(18, 18);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(84, 14);
            this.lblCash.TabIndex = 4;
            this.lblCash.Text = "会 员 卡*：";
            // 
            // lblBankCard
            // 
            this.lblBankCard.AutoSize = true;
            this.lblBankCard.Enabled = false;
            this.lblBankCard.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBankCard.Location = new System.Drawing.Point(9, 53);
            this.lblBankCard.Name = "lblBankCard";
            this.lblBankCard.Size = new System.Drawing.Size(91, 14);
            this.lblBankCard.TabIndex = 5;
            this.lblBankCard.Text = "卡类型折扣：";
            // 
            // panelBalance
            // 
            this.panelBalance.BackColor = System.Drawing.Color.Transparent;
            this.panelBalance.Controls.Add(this.lblvipsuccess);
            this.panelBalance.Controls.Add(this.cmb_discounttype);
            this.panelBalance.Controls.Add(this.dtp_bbirthday);
            this.panelBalance.Controls.Add(this.txb_vipcardtypeid);
            this.panelBalance.Controls.Add(this.chk_ifjf);
            this.panelBalance.Controls.Add(this.cmb_bsex);
            this.panelBalance.Controls.Add(this.cmb_deleted);
            this.panelBalance.Controls.Add(this.dtp_createdate);
            this.panelBalance.Controls.Add(this.dtp_enddate);
            this.panelBalance.Controls.Add(this.chk_iscz);
            this.panelBalance.Controls.Add(this.txb_comment);
            this.panelBalance.Controls.Add(this.labelPos17);
            this.panelBalance.Controls.Add(this.txb_endcent);
            this.panelBalance.Controls.Add(this.labelPos15);
            this.panelBalance.Controls.Add(this.labelPos16);
            this.panelBalance.Controls.Add(this.labelPos8);
            this.panelBalance.Controls.Add(this.txb_bidcard);
            this.panelBalance.Controls.Add(this.labelPos9);
            this.panelBalance.Controls.Add(this.txb_baddr);
            this.panelBalance.Controls.Add(this.labelPos10);
            this.panelBalance.Controls.Add(this.txb_pycode);
            this.panelBalance.Controls.Add(this.labelPos11);
            this.panelBalance.Controls.Add(this.txb_bname);
            this.panelBalance.Controls.Add(this.labelPos12);
            this.panelBalance.Controls.Add(this.labelPos13);
            this.panelBalance.Controls.Add(this.labelPos2);
            this.panelBalance.Controls.Add(this.labelPos3);
            this.panelBalance.Controls.Add(this.txb_btrade);
            this.panelBalance.Controls.Add(this.labelPos4);
            this.panelBalance.Controls.Add(this.txb_btel);
            this.panelBalance.Controls.Add(this.labelPos5);
            this.panelBalance.Controls.Add(this.txb_btypeid);
            this.panelBalance.Controls.Add(this.labelPos6);
            this.panelBalance.Controls.Add(this.labelPos7);
            this.panelBalance.Controls.Add(this.txb_etypeid);
            this.panelBalance.Controls.Add(this.labelPos1);
            this.panelBalance.Controls.Add(this.lblPreference);
            this.panelBalance.Controls.Add(this.txt_bpostcode);
            this.panelBalance.Controls.Add(this.lblVipMoney);
            this.panelBalance.Controls.Add(this.lblBankCardNo);
            this.panelBalance.Controls.Add(this.txb_cardtypediscount);
            this.panelBalance.Controls.Add(this.txb_vipcardcode);
            this.panelBalance.Controls.Add(this.lblCash);
            this.panelBalance.Controls.Add(this.lblBankCard);
            this.panelBalance.Location = new System.Drawing.Point(2, 29);
            this.panelBalance.Name = "panelBalance";
            this.panelBalance.Size = new System.Drawing.Size(644, 331);
            this.panelBalance.TabIndex = 6;
            // 
            // lblvipsuccess
            // 
            this.lblvipsuccess.AutoSize = true;
            this.lblvipsuccess.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblvipsuccess.Location = new System.Drawing.Point(22, 305);
            this.lblvipsuccess.Name = "lblvipsuccess";
            this.lblvipsuccess.Size = new System.Drawing.Size(0, 14);
            this.lblvipsuccess.TabIndex = 48;
            // 
            // cmb_discounttype
            // 
            this.cmb_discounttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_discounttype.Enabled = false;
            this.cmb_discounttype.FormattingEnabled = true;
            this.cmb_discounttype.Location = new System.Drawing.Point(536, 21);
            this.cmb_discounttype.Name = "cmb_discounttype";
            this.cmb_discounttype.Size = new System.Drawing.Size(100, 20);
            this.cmb_discounttype.TabIndex = 47;
            // 
            // dtp_bbirthday
            // 
            this.dtp_bbirthday.CustomFormat = "yyyy-MM-dd";
            this.dtp_bbirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_bbirthday.Location = new System.Drawing.Point(106, 84);
            this.dtp_bbirthday.Name = "dtp_bbirthday";
            this.dtp_bbirthday.Size = new System.Drawing.Size(100, 21);
            this.dtp_bbirthday.TabIndex = 7;
            // 
            // txb_vipcardtypeid
            // 
            this.txb_vipcardtypeid.Location = new System.Drawing.Point(315, 18);
            this.txb_vipcardtypeid.Name = "txb_vipcardtypeid";
            this.txb_vipcardtypeid.ReadOnly = true;
            this.txb_vipcardtypeid.Size = new System.Drawing.Size(100, 21);
            this.txb_vipcardtypeid.TabIndex = 2;
            this.txb_vipcardtypeid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_vipcardtypeid_KeyDown);
            this.txb_vipcardtypeid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txb_vipcardtypeid_MouseDoubleClick);
            // 
            // chk_ifjf
            // 
            this.chk_ifjf.AutoSize = true;
            this.chk_ifjf.Enabled = false;
            this.chk_ifjf.Location = new System.Drawing.Point(106, 234);
            this.chk_ifjf.Name = "chk_ifjf";
            this.chk_ifjf.Size = new System.Drawing.Size(72, 16);
            this.chk_ifjf.TabIndex = 19;
            this.chk_ifjf.Text = "参与积分";
            this.chk_ifjf.UseVisualStyleBackColor = true;
            // 
            // cmb_bsex
            // 
            this.cmb_bsex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_bsex.FormattingEnabled = true;
            this.cmb_bsex.Location = new System.Drawing.Point(106, 157);
            this.cmb_bsex.Name = "cmb_bsex";
            this.cmb_bsex.Size = new System.Drawing.Size(100, 20);
            this.cmb_bsex.TabIndex = 13;
            // 
            // cmb_deleted
            // 
            this.cmb_deleted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_deleted.Enabled = false;
            this.cmb_deleted.FormattingEnabled = true;
            this.cmb_deleted.Location = new System.Drawing.Point(314, 158);
            this.cmb_deleted.Name = "cmb_deleted";
            this.cmb_deleted.Size = new System.Drawing.Size(100, 20);
            this.cmb_deleted.TabIndex = 14;
            // 
            // dtp_createdate
            // 
            this.dtp_createdate.CustomFormat = "yyyy-MM-dd";
            this.dtp_createdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_createdate.Location = new System.Drawing.Point(314, 193);
            this.dtp_createdate.Name = "dtp_createdate";
            this.dtp_createdate.Size = new System.Drawing.Size(100, 21);
            this.dtp_createdate.TabIndex = 17;
            this.dtp_createdate.Value = new System.DateTime(2015, 12, 4, 0, 0, 0, 0);
            this.dtp_createdate.Leave += new System.EventHandler(this.dtp_createdate_Leave);
            // 
            // dtp_enddate
            // 
            this.dtp_enddate.CustomFormat = "yyyy-MM-dd";
            this.dtp_enddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_enddate.Location = new System.Drawing.Point(536, 197);
            this.dtp_enddate.Name = "dtp_enddate";
            this.dtp_enddate.Size = new System.Drawing.Size(100, 21);
            this.dtp_enddate.TabIndex = 18;
            this.dtp_enddate.Value = new System.DateTime(2015, 12, 4, 0, 0, 0, 0);
            // 
            // chk_iscz
            // 
            this.chk_iscz.AutoSize = true;
            this.chk_iscz.Location = new System.Drawing.Point(536, 237);
            this.chk_iscz.Name = "chk_iscz";
            this.chk_iscz.Size = new System.Drawing.Size(72, 16);
            this.chk_iscz.TabIndex = 21;
            this.chk_iscz.Text = "会员储值";
            this.chk_iscz.UseVisualStyleBackColor = true;
            // 
            // txb_comment
            // 
            this.txb_comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_comment.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_comment.Location = new System.Drawing.Point(106, 268);
            this.txb_comment.MaxLength = 256;
            this.txb_comment.Name = "txb_comment";
            this.txb_comment.Size = new System.Drawing.Size(530, 23);
            this.txb_comment.TabIndex = 22;
            this.txb_comment.WaterMarkText = null;
            this.txb_comment.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos17
            // 
            this.labelPos17.AutoSize = true;
            this.labelPos17.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos17.Location = new System.Drawing.Point(23, 271);
            this.labelPos17.Name = "labelPos17";
            this.labelPos17.Size = new System.Drawing.Size(77, 14);
            this.labelPos17.TabIndex = 46;
            this.labelPos17.Text = "备    注：";
            // 
            // txb_endcent
            // 
            this.txb_endcent.BorderColor = System.Drawing.Color.Empty;
            this.txb_endcent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_endcent.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_endcent.Location = new System.Drawing.Point(314, 233);
            this.txb_endcent.Name = "txb_endcent";
            this.txb_endcent.ReadOnly = true;
            this.txb_endcent.Size = new System.Drawing.Size(100, 23);
            this.txb_endcent.TabIndex = 20;
            this.txb_endcent.Text = "0";
            this.txb_endcent.WaterMarkText = null;
            this.txb_endcent.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos15
            // 
            this.labelPos15.AutoSize = true;
            this.labelPos15.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos15.Location = new System.Drawing.Point(231, 236);
            this.labelPos15.Name = "labelPos15";
            this.labelPos15.Size = new System.Drawing.Size(77, 14);
            this.labelPos15.TabIndex = 42;
            this.labelPos15.Text = "积分余额：";
            // 
            // labelPos16
            // 
            this.labelPos16.AutoSize = true;
            this.labelPos16.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos16.Location = new System.Drawing.Point(23, 233);
            this.labelPos16.Name = "labelPos16";
            this.labelPos16.Size = new System.Drawing.Size(77, 14);
            this.labelPos16.TabIndex = 40;
            this.labelPos16.Text = "积    分：";
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos8.Location = new System.Drawing.Point(446, 199);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(84, 14);
            this.labelPos8.TabIndex = 38;
            this.labelPos8.Text = "有效日期*：";
            // 
            // txb_bidcard
            // 
            this.txb_bidcard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_bidcard.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_bidcard.Location = new System.Drawing.Point(536, 161);
            this.txb_bidcard.MaxLength = 26;
            this.txb_bidcard.Name = "txb_bidcard";
            this.txb_bidcard.Size = new System.Drawing.Size(100, 23);
            this.txb_bidcard.TabIndex = 15;
            this.txb_bidcard.WaterMarkText = null;
            this.txb_bidcard.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos9
            // 
            this.labelPos9.AutoSize = true;
            this.labelPos9.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos9.Location = new System.Drawing.Point(453, 164);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(77, 14);
            this.labelPos9.TabIndex = 36;
            this.labelPos9.Text = "证 件 号：";
            // 
            // txb_baddr
            // 
            this.txb_baddr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_baddr.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_baddr.Location = new System.Drawing.Point(536, 126);
            this.txb_baddr.MaxLength = 50;
            this.txb_baddr.Name = "txb_baddr";
            this.txb_baddr.Size = new System.Drawing.Size(100, 23);
            this.txb_baddr.TabIndex = 12;
            this.txb_baddr.WaterMarkText = null;
            this.txb_baddr.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos10
            // 
            this.labelPos10.AutoSize = true;
            this.labelPos10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos10.Location = new System.Drawing.Point(453, 129);
            this.labelPos10.Name = "labelPos10";
            this.labelPos10.Size = new System.Drawing.Size(77, 14);
            this.labelPos10.TabIndex = 34;
            this.labelPos10.Text = "通讯地址：";
            // 
            // txb_pycode
            // 
            this.txb_pycode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_pycode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_pycode.Location = new System.Drawing.Point(536, 91);
            this.txb_pycode.MaxLength = 25;
            this.txb_pycode.Name = "txb_pycode";
            this.txb_pycode.ReadOnly = true;
            this.txb_pycode.Size = new System.Drawing.Size(100, 23);
            this.txb_pycode.TabIndex = 9;
            this.txb_pycode.WaterMarkText = null;
            this.txb_pycode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos11
            // 
            this.labelPos11.AutoSize = true;
            this.labelPos11.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos11.Location = new System.Drawing.Point(424, 94);
            this.labelPos11.Name = "labelPos11";
            this.labelPos11.Size = new System.Drawing.Size(105, 14);
            this.labelPos11.TabIndex = 32;
            this.labelPos11.Text = "持卡人拼音码：";
            // 
            // txb_bname
            // 
            this.txb_bname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_bname.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_bname.Location = new System.Drawing.Point(536, 56);
            this.txb_bname.MaxLength = 66;
            this.txb_bname.Name = "txb_bname";
            this.txb_bname.Size = new System.Drawing.Size(100, 23);
            this.txb_bname.TabIndex = 6;
            this.txb_bname.WaterMarkText = null;
            this.txb_bname.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_bname.Leave += new System.EventHandler(this.txb_bname_Leave);
            // 
            // labelPos12
            // 
            this.labelPos12.AutoSize = true;
            this.labelPos12.BackColor = System.Drawing.Color.Transparent;
            this.labelPos12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos12.Location = new System.Drawing.Point(453, 24);
            this.labelPos12.Name = "labelPos12";
            this.labelPos12.Size = new System.Drawing.Size(77, 14);
            this.labelPos12.TabIndex = 28;
            this.labelPos12.Text = "商品折扣：";
            // 
            // labelPos13
            // 
            this.labelPos13.AutoSize = true;
            this.labelPos13.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos13.Location = new System.Drawing.Point(446, 59);
            this.labelPos13.Name = "labelPos13";
            this.labelPos13.Size = new System.Drawing.Size(84, 14);
            this.labelPos13.TabIndex = 29;
            this.labelPos13.Text = "持 卡 人*：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.Location = new System.Drawing.Point(224, 196);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(84, 14);
            this.labelPos2.TabIndex = 26;
            this.labelPos2.Text = "发卡日期*：";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.Location = new System.Drawing.Point(231, 161);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(77, 14);
            this.labelPos3.TabIndex = 24;
            this.labelPos3.Text = "状    态：";
            // 
            // txb_btrade
            // 
            this.txb_btrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_btrade.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_btrade.Location = new System.Drawing.Point(314, 123);
            this.txb_btrade.MaxLength = 12;
            this.txb_btrade.Name = "txb_btrade";
            this.txb_btrade.Size = new System.Drawing.Size(100, 23);
            this.txb_btrade.TabIndex = 11;
            this.txb_btrade.WaterMarkText = null;
            this.txb_btrade.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos4.Location = new System.Drawing.Point(231, 126);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(77, 14);
            this.labelPos4.TabIndex = 22;
            this.labelPos4.Text = "从事行业：";
            // 
            // txb_btel
            // 
            this.txb_btel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_btel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_btel.Location = new System.Drawing.Point(314, 88);
            this.txb_btel.MaxLength = 50;
            this.txb_btel.Name = "txb_btel";
            this.txb_btel.Size = new System.Drawing.Size(100, 23);
            this.txb_btel.TabIndex = 8;
            this.txb_btel.WaterMarkText = null;
            this.txb_btel.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos5.Location = new System.Drawing.Point(231, 91);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(77, 14);
            this.labelPos5.TabIndex = 20;
            this.labelPos5.Text = "手    机：";
            // 
            // txb_btypeid
            // 
            this.txb_btypeid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_btypeid.Enabled = false;
            this.txb_btypeid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_btypeid.Location = new System.Drawing.Point(314, 53);
            this.txb_btypeid.Name = "txb_btypeid";
            this.txb_btypeid.Size = new System.Drawing.Size(100, 23);
            this.txb_btypeid.TabIndex = 5;
            this.txb_btypeid.WaterMarkText = null;
            this.txb_btypeid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.BackColor = System.Drawing.Color.Transparent;
            this.labelPos6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos6.Location = new System.Drawing.Point(225, 21);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(84, 14);
            this.labelPos6.TabIndex = 16;
            this.labelPos6.Text = "卡 类 型*：";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos7.Location = new System.Drawing.Point(231, 56);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(77, 14);
            this.labelPos7.TabIndex = 17;
            this.labelPos7.Text = "结算单位：";
            // 
            // txb_etypeid
            // 
            this.txb_etypeid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_etypeid.Enabled = false;
            this.txb_etypeid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_etypeid.Location = new System.Drawing.Point(106, 190);
            this.txb_etypeid.Name = "txb_etypeid";
            this.txb_etypeid.Size = new System.Drawing.Size(100, 23);
            this.txb_etypeid.TabIndex = 16;
            this.txb_etypeid.WaterMarkText = null;
            this.txb_etypeid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(15, 193);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(84, 14);
            this.labelPos1.TabIndex = 14;
            this.labelPos1.Text = "发 卡 人*：";
            // 
            // lblPreference
            // 
            this.lblPreference.AutoSize = true;
            this.lblPreference.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPreference.Location = new System.Drawing.Point(23, 158);
            this.lblPreference.Name = "lblPreference";
            this.lblPreference.Size = new System.Drawing.Size(77, 14);
            this.lblPreference.TabIndex = 12;
            this.lblPreference.Text = "性    别：";
            // 
            // txt_bpostcode
            // 
            this.txt_bpostcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_bpostcode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_bpostcode.Location = new System.Drawing.Point(106, 120);
            this.txt_bpostcode.MaxLength = 200;
            this.txt_bpostcode.Name = "txt_bpostcode";
            this.txt_bpostcode.Size = new System.Drawing.Size(100, 23);
            this.txt_bpostcode.TabIndex = 10;
            this.txt_bpostcode.WaterMarkText = null;
            this.txt_bpostcode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // lblVipMoney
            // 
            this.lblVipMoney.AutoSize = true;
            this.lblVipMoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipMoney.Location = new System.Drawing.Point(23, 123);
            this.lblVipMoney.Name = "lblVipMoney";
            this.lblVipMoney.Size = new System.Drawing.Size(77, 14);
            this.lblVipMoney.TabIndex = 10;
            this.lblVipMoney.Text = "邮编编码：";
            // 
            // lblBankCardNo
            // 
            this.lblBankCardNo.AutoSize = true;
            this.lblBankCardNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBankCardNo.Location = new System.Drawing.Point(23, 88);
            this.lblBankCardNo.Name = "lblBankCardNo";
            this.lblBankCardNo.Size = new System.Drawing.Size(77, 14);
            this.lblBankCardNo.TabIndex = 8;
            this.lblBankCardNo.Text = "生    日：";
            // 
            // txb_cardtypediscount
            // 
            this.txb_cardtypediscount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_cardtypediscount.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_cardtypediscount.Location = new System.Drawing.Point(106, 50);
            this.txb_cardtypediscount.Name = "txb_cardtypediscount";
            this.txb_cardtypediscount.ReadOnly = true;
            this.txb_cardtypediscount.Size = new System.Drawing.Size(100, 23);
            this.txb_cardtypediscount.TabIndex = 4;
            this.txb_cardtypediscount.WaterMarkText = null;
            this.txb_cardtypediscount.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // txb_vipcardcode
            // 
            this.txb_vipcardcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_vipcardcode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_vipcardcode.Location = new System.Drawing.Point(106, 15);
            this.txb_vipcardcode.MaxLength = 50;
            this.txb_vipcardcode.Name = "txb_vipcardcode";
            this.txb_vipcardcode.Size = new System.Drawing.Size(100, 23);
            this.txb_vipcardcode.TabIndex = 1;
            this.txb_vipcardcode.WaterMarkText = null;
            this.txb_vipcardcode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_vipcardcode.TextChanged += new System.EventHandler(this.txb_vipcardcode_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = true;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(403, 366);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 30);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "取消<ESC>";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AutoBackGroungIamge = true;
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.Location = new System.Drawing.Point(236, 366);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(106, 30);
            this.btnOk.TabIndex = 23;
            this.btnOk.Text = "确定<Enter>";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // VipMakeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(652, 407);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panelBalance);
            this.KeyPreview = true;
            this.Name = "VipMakeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员卡办理";
            this.Load += new System.EventHandler(this.VipMakeForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VipMakeForm_KeyDown);
            this.panelBalance.ResumeLayout(false);
            this.panelBalance.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Empty means no card has been read yet. It is set by a read event and again after a
        /// successful create, so a second OK on the same open dialog goes through the overwrite
        /// prompt.
        /// </summary>
        string existsvipcardid = "";

        public VipMakeForm()
        {
            InitializeComponent();
            // Focus starts on the card code box, and reading starts at once, before Load has
            // filled the combo boxes.
            this.ActiveControl = this.txb_vipcardcode;
            StartReadCard();
        }

        /// <summary>
        /// 开始刷卡
        /// </summary>
        private void StartReadCard()
        {
            helper = new AutoVipHelper();
            helper.OnVipReaded += helper_OnVipReaded;
            helper.Init();
        }

        /// <summary>
        /// Posts the read id to GetVipCardInfo with an empty vipcardcode and today's date, and
        /// returns the card code the server reports for it. It returns an empty string on network
        /// failure, an empty or "null" body, an empty dictionary, a reply whose type is "error", or
        /// a reply without a bname key.
        /// </summary>
        private string GetVipCardInfo(string vipcardid)
        {
            Calmebex.AppUtils.ServiceRequestParams request = new AppUtils.ServiceRequestParams();
            request.Address = string.Format(@"{0}GalbeniaServer/GalbeniaServer.Pos.PosVipPriceService.ajax/GetVipCardInfo", PosBLL.MasterFormManager.ServiceUrl);
            LitJson.JsonData methodparams = new LitJson.JsonData();
            methodparams["database"] = PosBLL.MasterFormManager.DataBase;
            methodparams["eid"] = PosBLL.UserInfo.EID;
            methodparams["posid"] = PosConfigInfo.ID;
            methodparams["vipcardcode"] = "";
            methodparams["vipcardid"] = vipcardid;
            methodparams["billdate"] = DateTime.Now.ToString("yyyy-MM-dd");
            request.MethodParams = methodparams;
            request.Timeout = 30000;
            Calmebex.AppUtils.HttpRequestResult<string, string> httpResult = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(request);
            if (!httpResult.Status)
            {
                return "";
            }
            else
            {
                Dictionary<string, string> retobj = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(httpResult.Value) && (httpResult.Value.ToLower() != "null"))
                {
                    retobj = Calmebex.AppUtils.JsonUtils<Dictionary<string, string>>.FromJson(httpResult.Value);
                    if (retobj == null || retobj.Count == 0)
                        return "";
                    if (retobj.ContainsKey("type") && retobj["type"] == "error")
                    {
                        return "";
                    }
                    else if (!retobj.ContainsKey("bname"))
                    {
                        return "";
                    }
                    else
                        return retobj["vipcardcode"];
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Keeps only the read value and disposes the helper. A new helper is created only when the
        /// card code box is emptied again.
        /// </summary>
        void helper_OnVipReaded(string value)
        {
            existsvipcardid = value;
            helper.Dispose();
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        private void HotKeyEsc()
        {
            // Shared close path for the Cancel button.
            this.Close();
        }

        /// <summary>
        /// Validates the form and builds the request parameters for DoMakeVipCard. A failed check
        /// is raised as an exception. The catch shows its message, sets haserror and returns an
        /// empty JsonData, so callers must test haserror and not the return value.
        /// </summary>
        private LitJson.JsonData GetSavePraram(ref bool haserror)
        {
            try
            {
                Calmebex.AppUtils.AppUtil.CheckError(string.IsNullOrEmpty(this.txb_vipcardcode.Text.Trim()), "请填写会员卡！");
                Calmebex.AppUtils.AppUtil.CheckError(string.IsNullOrEmpty(this.txb_bname.Text.Trim()), "请填写持卡人！");
                Calmebex.AppUtils.AppUtil.CheckError(string.IsNullOrEmpty(this.txb_vipcardtypeid.Text.Trim()), "请填写会员卡类型！");
                Calmebex.AppUtils.AppUtil.CheckError(string.IsNullOrEmpty(this.dtp_createdate.Value.ToString("yyyy-MM-dd")), "请选择发卡日期！");
                Calmebex.AppUtils.AppUtil.CheckError(string.IsNullOrEmpty(this.dtp_enddate.Value.ToString("yyyy-MM-dd")), "请选择有效日期！");

                //有效日期不能早于发卡日期，两者可以相同
                Calmebex.AppUtils.AppUtil.CheckError(System.Convert.ToDateTime(this.dtp_enddate.Value.ToString("yyyy-MM-dd")) < System.Convert.ToDateTime(this.dtp_createdate.Value.ToString("yyyy-MM-dd")), "会员卡有效期不能小于发卡日期！");
            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show(error.Message);
                haserror = true;
                return new LitJson.JsonData();
            }
            LitJson.JsonData retObj = new LitJson.JsonData();


            // The card-type text box is read-only, so its text is non-empty only after
            // SelectedVipCardType has set both Text and Tag. The Tag.ToString() below relies on
            // that order. Issuer and unit come from the session values, not from the text boxes
            // showing them.
            Calmebex.PosModel.Vip.vipCard vipcard = new Calmebex.PosModel.Vip.vipCard()
            {
                etypeid = UserInfo.EID.ToString(),
                btypeid = PosBLL.PosConfigInfo.BID.ToString(),
                baddr = this.txb_baddr.Text.Trim(),
                bbirthday = this.dtp_bbirthday.Value.ToString("yyyy-MM-dd"),
                bname = this.txb_bname.Text.Trim(),
                bpostcode = txt_bpostcode.Text.Trim(),
                bidcard = this.txb_bidcard.Text.Trim(),
                btel = this.txb_btel.Text.Trim(),
                bsex = System.Convert.ToInt32(this.cmb_bsex.SelectedValue.ToString()),
                btrade = this.txb_btrade.Text.Trim(),
                comment = this.txb_comment.Text.Trim(),
                createdate = this.dtp_createdate.Value.ToString("yyyy-MM-dd"),
                enddate = this.dtp_enddate.Value.ToString("yyyy-MM-dd"),
                discounttype = System.Convert.ToDecimal(this.cmb_discounttype.SelectedValue.ToString()),
                deleted = Convert.ToInt32(this.cmb_deleted.SelectedValue),
                pycode = this.txb_pycode.Text.Trim(),
                vipcardtypeid = this.txb_vipcardtypeid.Tag.ToString(),
                vipcardcode = this.txb_vipcardcode.Text.Trim(),
                iscz = this.chk_iscz.Checked
            };
            retObj["database"] = Calmebex.PosBLL.MasterFormManager.DataBase;
            retObj["eid"] = Calmebex.PosBLL.UserInfo.EID;
            retObj["bid"] = Calmebex.PosBLL.PosConfigInfo.BID;
            // paramjson carries the whole card as one serialized JSON string inside the outer
            // parameter object.
            retObj["paramjson"] = Calmebex.AppUtils.JsonUtils<Calmebex.PosModel.Vip.vipCard>.ToJson(vipcard);
            return retObj;
        }

        /// <summary>
        /// 确定事件
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //联网检测
            if (!RetailUIUtils.CheckConnectInternet())
                return;
            // Stays true unless the user declines the overwrite prompt, in which case the handler
            // returns before any request.
            bool worktype = true;
            string oldvipcardid = "";
            //判断是否已经办理了会员卡
            if (!string.IsNullOrEmpty(existsvipcardid))
            {
                // Translates the id read from the card into the card code it is bound to. Matching
                // the code typed in is refused outright; any other result, including an empty one,
                // leads to the overwrite prompt.
                oldvipcardid = GetVipCardInfo(existsvipcardid);
                if (oldvipcardid == this.txb_vipcardcode.Text.Trim())
                {
                    System.Windows.Forms.MessageBox.Show("写入的会员卡和当前要创建的会员卡不能相同,请重新输入卡号！", "会员卡创建提示");
                    return;
                }
                System.Windows.Forms.DialogResult result = MessageBox.Show(string.Format("该会员卡已经和卡号{0}绑定，是否覆盖？", oldvipcardid), "会员卡办理提示", MessageBoxButtons.YesNo);
                worktype = result == DialogResult.Yes ? true : false;
                if (!worktype)
                    return;
            }




            Calmebex.AppUtils.ServiceRequestParams request = new AppUtils.ServiceRequestParams();
            request.Address = string.Format(@"{0}GalbeniaServer/GalbeniaServer.Pos.PosVipPriceService.ajax/DoMakeVipCard", PosBLL.MasterFormManager.ServiceUrl);
            bool haserror = false;
            // Validation runs only after the overwrite question, so a user can confirm the
            // overwrite and still be stopped by a missing field.
            request.MethodParams = this.GetSavePraram(ref haserror);
            if (haserror)
                return;
            request.Timeout = 30000;
            Calmebex.AppUtils.HttpRequestResult<string, string> httpResult = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(request);
            if (!httpResult.Status)
            {
                System.Windows.Forms.MessageBox.Show("联网失败！");
            }
            else
            {
                Dictionary<string, string> retobj = new Dictionary<string, string>();
                // An empty or "null" body on a successful request ends the handler with no
                // message.
                if (!string.IsNullOrEmpty(httpResult.Value) && (httpResult.Value.ToLower() != "null"))
                {
                    retobj = Calmebex.AppUtils.JsonUtils<Dictionary<string, string>>.FromJson(httpResult.Value);
                    if (retobj["type"].ToLower() == "success")
                    {
                        string actionmsg = "";
                        // A negative vipcardid in a success reply is still treated as a failed
                        // create, and no card is written.
                        if (Convert.ToInt32(retobj["vipcardid"]) < 0)
                        {
                            System.Windows.Forms.MessageBox.Show("会员卡制卡失败!");
                            return;
                        }
                        bool dowriteresult=helper.DoWriteCard(retobj["vipcardid"], out actionmsg);
                        // Recorded whether or not the write succeeded, so the next OK treats this
                        // id as already bound.
                        existsvipcardid = retobj["vipcardid"];

                        if (dowriteresult)
                        {
                            System.Windows.Forms.MessageBox.Show("创建会员卡成功！");
                        }
                        else
                            System.Windows.Forms.MessageBox.Show("会员卡制卡失败:" + actionmsg);
                    }
                    else
                    {
                        // Any type other than success shows the server's message text.
                        System.Windows.Forms.MessageBox.Show("会员卡制卡失败：" + retobj["message"]);
                    }
                }
            }
        }
        /// <summary>
        /// 取消会员页
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            HotKeyEsc();
        }

        private void VipMakeForm_Load(object sender, EventArgs e)
        {
            InitialControl();
        }

        /// <summary>
        /// 初始化窗体数据
        /// </summary>
        private void InitialControl()
        {
            // Runs on Load, after the constructor has started reading. The combo boxes must be
            // bound here before GetSavePraram reads their SelectedValue.
            InitialDeletedControl();
            InitialbsexControl();
            InitialDiscountType();
            InitialOtherControl();
        }
        /// <summary>
        /// 初始化状态
        /// </summary>
        private void InitialDeletedControl()
        {
            // One row only, with value "0", and the combo is disabled, so the deleted value sent
            // on save is always 0.
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("deleted");
            dataTable.Columns.Add("deletedname");
            System.Data.DataRow datarow = dataTable.NewRow();
            datarow["deleted"] = "0";
            datarow["deletedname"] = "启用";
            dataTable.Rows.Add(datarow);
            this.cmb_deleted.DataSource = dataTable;
            this.cmb_deleted.DisplayMember = "deletedname";
            this.cmb_deleted.ValueMember = "deleted";
            this.cmb_deleted.SelectedIndex = 0;
        }
        /// <summary>
        /// 初始化性别
        /// </summary>
        private void InitialbsexControl()
        {
            // Value "1" is shown as male and "0" as female. Index 0 makes "1" the default, and
            // GetSavePraram converts the chosen value to an int.
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("bsex");
            dataTable.Columns.Add("bsexname");
            System.Data.DataRow datarow = dataTable.NewRow();
            datarow["bsex"] = "1";
            datarow["bsexname"] = "男";
            dataTable.Rows.Add(datarow);
            datarow = dataTable.NewRow();
            datarow["bsex"] = "0";
            datarow["bsexname"] = "女";
            dataTable.Rows.Add(datarow);
            this.cmb_bsex.DataSource = dataTable;
            this.cmb_bsex.DisplayMember = "bsexname";
            this.cmb_bsex.ValueMember = "bsex";
            this.cmb_bsex.SelectedIndex = 0;
        }
        /// <summary>
        /// 初始化折扣类型
        /// </summary>
        private void InitialDiscountType()
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("discounttype");
            dataTable.Columns.Add("discounttypename");
            // Each comma-separated item is a "value=name" pair, with values 0 to 10 in row order.
            // Because of this, a row's index equals its value, which SelectedVipCardType relies on
            // when it sets SelectedIndex straight from the selector's discount type.
            string discounttype = "0=无优惠,1=预设折扣1,2=预设折扣2,3=预设折扣3,4=预设折扣4,5=会员价1,6=会员价2,7=会员价3,8=会员价4,9=会员价5,10=卡类型折扣";
            foreach (string item in discounttype.Split(','))
            {
                string[] returnarr = item.Split('=');
                System.Data.DataRow datarow = dataTable.NewRow();
                datarow["discounttype"] = returnarr[0];
                datarow["discounttypename"] = returnarr[1];
                dataTable.Rows.Add(datarow);
            }
            this.cmb_discounttype.DataSource = dataTable;
            this.cmb_discounttype.DisplayMember = "discounttypename";
            this.cmb_discounttype.ValueMember = "discounttype";
        }
        /// <summary>
        /// 初始化其他设置
        /// </summary>
        private void InitialOtherControl()
        {
            // Formatting to yyyy-MM-dd and parsing back sets both pickers to today at midnight.
            // With equal dates the end-date check in GetSavePraram passes until a card type
            // changes the end date.
            this.dtp_createdate.Value = System.Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd"));
            this.dtp_enddate.Value = System.Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd"));
            this.txb_etypeid.Text = UserInfo.FullName;
            // The Tag holds the session EID, but GetSavePraram reads UserInfo.EID directly and not
            // this Tag.
            this.txb_etypeid.Tag = UserInfo.EID;
            this.txb_btypeid.Tag = PosBLL.PosConfigInfo.BID;
            this.txb_btypeid.Text = Calmebex.PosBLL.PosConfigInfo.bfullname;
            this.txb_btypeid.Enabled = false;
        }
        /// <summary>
        /// 拼音码
        /// </summary>
        private void txb_bname_Leave(object sender, EventArgs e)
        {
            // Recomputed each time the name box loses focus, so the read-only pinyin box always
            // follows the latest name.
            this.txb_pycode.Text = AppUtils.PyCodeUtils.GetPinyinCode(this.txb_bname.Text, false, 0);
        }
        /// <summary>
        /// 发卡日期
        /// </summary>
        private void dtp_createdate_Leave(object sender, EventArgs e)
        {
            DateTime enDateTime = this.dtp_enddate.Value;
            DateTime dtp_createdateValue = this.dtp_createdate.Value;
            // Keeps the end date on or after the issue date. If the issue date is moved past the
            // end date, the end date is pulled up to equal it.
            if (this.dtp_createdate.Value.CompareTo(this.dtp_enddate.Value) > 0)
            {
                this.dtp_enddate.Value = this.dtp_createdate.Value;
            }
        }

        private void txb_vipcardtypeid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the read-only card-type box opens the selector, the same as a double-click.
            if (e.KeyCode == Keys.Return)
            {
                SelectedVipCardType();

            }
        }
        /// <summary>
        /// 读取卡类型
        /// </summary>
        private void SelectedVipCardType()
        {
            // If the selector is cancelled, every field keeps its previous value. On OK the type
            // id goes to Tag and the name to Text. The points flag is checked only for "1", and
            // the selector's given points go into the read-only points balance box.
            VipCardTypeSelector sf = new VipCardTypeSelector();
            if (System.Windows.Forms.DialogResult.OK != sf.ShowDialog())
                return;
            txb_vipcardtypeid.Tag = sf.selectedvipcardtypeid;
            txb_vipcardtypeid.Text = sf.selectedvipcardtypename;
            this.cmb_discounttype.SelectedIndex = sf.selecteddiscounttype;
            this.txb_cardtypediscount.Text = sf.selectedcardtypediscount;
            chk_ifjf.Checked = sf.selectedifjf == "1";
            this.txb_endcent.Text = sf.selectgivecent;
            // The end date is first derived from the validity type and count, measured from the
            // current issue date.
            this.dtp_enddate.Value = ChangeValidDate(sf.selectedvalidtype, sf.selectvalidate);
            // A validity value that parses as a date then replaces the computed end date. A value
            // that does not parse, such as a plain count, throws inside the try, and the computed
            // date stays.
            try
            {
                if (!string.IsNullOrEmpty(sf.selectvalidate))
                    this.dtp_enddate.Value = System.Convert.ToDateTime(sf.selectvalidate);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 改变会员卡的有效日期
        /// </summary>
        private DateTime ChangeValidDate(string ValidType, string ValidDate)
        {
            // Type "0" counts years and subtracts one day, so a one-year card issued on the 10th
            // ends on the 9th of the same month a year later. Type "1" adds months and type "2"
            // adds days, with no day subtracted. Any other type gives today. The result goes
            // through a short date string and back, which drops the time of day.
            string retchange = "";
            DateTime nowtime = this.dtp_createdate.Value;
            switch (ValidType)
            {
                case "0":
                    retchange = nowtime.AddYears(System.Convert.ToInt32(ValidDate)).AddDays(-1).ToShortDateString();
                    break;
                case "1":
                    retchange = nowtime.AddMonths(System.Convert.ToInt32(ValidDate)).ToShortDateString();
                    break;
                case "2":
                    retchange = nowtime.AddDays(System.Convert.ToInt32(ValidDate)).ToShortDateString();
                    break;
                default:
                    retchange = System.DateTime.Now.ToString("yyyy-MM-dd");
                    break;
            }
            return System.Convert.ToDateTime(retchange);
        }

        private void txb_vipcardtypeid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SelectedVipCardType();
        }

        private void VipMakeForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Works from any child control because KeyPreview is set in InitializeComponent.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void txb_vipcardcode_TextChanged(object sender, EventArgs e)
        {
            // Clearing the card code box starts a new helper, so another card can be read after an
            // earlier read has disposed the previous one.
            if (string.IsNullOrEmpty(txb_vipcardcode.Text))
            {
                StartReadCard();
            }
        }
    }
}
