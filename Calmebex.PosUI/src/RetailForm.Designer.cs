using System.Drawing;
using System.Windows.Forms;
using ZalneVio.Controls;
using ZalneVio.Controls.TouchScreenControl;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;
namespace Calmebex.PosUI
{
    partial class RetailForm
    {

        #region 窗体代码

        #region 初始化
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RetailForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();

            this.cmTitleBarMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.item1 = new System.Windows.Forms.ToolStripMenuItem();
            this.item2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelPos5 = new ZalneVio.Controls.PanelPos();
            this.LbTipStatus = new ZalneVio.Controls.LabelPos();
            this.lblInputCodeType = new ZalneVio.Controls.LabelPos();
            this.lblTip = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.lblUpBillCode = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.lblStatus = new ZalneVio.Controls.LabelPos();
            this.labelPos16 = new ZalneVio.Controls.LabelPos();
            this.tbPanelMain = new ZalneVio.Controls.TableLayoutPanelPos();
            this.tbPannelTop = new ZalneVio.Controls.TableLayoutPanelPos();
            this.logo = new ZalneVio.Controls.PictureBoxPos();
            this.tableLayoutPanelPos1 = new ZalneVio.Controls.TableLayoutPanelPos();
            this.VipCardBname = new ZalneVio.Controls.LabelPos();
            this.labelPos14 = new ZalneVio.Controls.LabelPos();
            this.HangCount = new ZalneVio.Controls.LabelPos();
            this.labelPos13 = new ZalneVio.Controls.LabelPos();
            this.lblPOSCode = new ZalneVio.Controls.LabelPos();
            this.lblVipCardInfo = new ZalneVio.Controls.LabelPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.CouponNote = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.lblCashier = new ZalneVio.Controls.LabelPos();
            this.VipCardCode = new ZalneVio.Controls.LabelPos();
            this.BeforeCent = new ZalneVio.Controls.LabelPos();
            this.lblcZyeMoney = new ZalneVio.Controls.LabelPos();
            this.lblstypecZyeMoney = new ZalneVio.Controls.LabelPos();
            this.BodyLayoutPanel = new ZalneVio.Controls.TableLayoutPanelPos();
            this.panelPos7 = new ZalneVio.Controls.PanelPos();
            this.vKeyboard1 = new Calmebex.PosUI.Touch.VKeyBoard.VKeyboard();
            this.panelPos2 = new ZalneVio.Controls.PanelPos();
            this.btnDownKey = new System.Windows.Forms.Button();
            this.btnUpKey = new System.Windows.Forms.Button();
            this.RightToolPanel = new ZalneVio.Controls.FlowLayoutPanelPos();
            this.ToolPrintPreBill = new System.Windows.Forms.Button();
            this.ToolModifyPassWd = new System.Windows.Forms.Button();
            this.ToolNetWorkChange = new System.Windows.Forms.Button();
            this.ToolLock = new System.Windows.Forms.Button();
            this.ToolGoodsRequest = new System.Windows.Forms.Button();
            this.ToolTradeQuery = new System.Windows.Forms.Button();
            this.ToolDayEnd = new System.Windows.Forms.Button();
            this.ToolSwitchBType = new System.Windows.Forms.Button();
            this.ToolShiftQuery = new System.Windows.Forms.Button();
            this.ToolDayEndDetail = new System.Windows.Forms.Button();
            this.ToolDayEndDel = new System.Windows.Forms.Button();
            this.ToolInOutMoneyQuery = new System.Windows.Forms.Button();
            this.ToolVipManage = new System.Windows.Forms.Button();
            this.ToolStockQuery = new System.Windows.Forms.Button();
            this.ToolShift = new System.Windows.Forms.Button();
            this.ToolSwitchStock = new System.Windows.Forms.Button();
            this.ToolHelp = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ToolGift = new System.Windows.Forms.Button();
            this.SysGg = new System.Windows.Forms.Button();
            this.toolDeposit = new System.Windows.Forms.Button();
            this.toolDepositGet = new System.Windows.Forms.Button();
            this.toolDepositSearch = new System.Windows.Forms.Button();
            this.RtoolBillDescription = new System.Windows.Forms.Button();
            this.RtoolBillComment = new System.Windows.Forms.Button();
            this.RtoolCoupon = new System.Windows.Forms.Button();
            this.RtoolCouponOutStock = new System.Windows.Forms.Button();
            this.RtoolCouponBackStock = new System.Windows.Forms.Button();
            this.CouponQueryReport = new System.Windows.Forms.Button();
            this.VipCentToMoney = new System.Windows.Forms.Button();
            this.VipCentToMoneyQuery = new System.Windows.Forms.Button();
            this.btnPosPeripheral = new System.Windows.Forms.Button();
            this.btnVipCardSet = new System.Windows.Forms.Button();
            this.btnElectronicScale = new System.Windows.Forms.Button();
            this.btnElecScaleConfig = new System.Windows.Forms.Button();
            this.btnDeliveryApply = new System.Windows.Forms.Button();
            this.btnDeliveryCheck = new System.Windows.Forms.Button();
            this.btnPtypeDelivery = new System.Windows.Forms.Button();
            this.ModifySerial = new System.Windows.Forms.Button();
            this.panelPos6 = new ZalneVio.Controls.PanelPos();
            this.TotalMoney = new ZalneVio.Controls.LabelPos();
            this.BillCode = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.dgvMain = new ZalneVio.Controls.DataGridViewPos();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifserial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oldqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.formatfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.formatqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.retailprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oldserial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.producedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsnumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.retailtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iscombined = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isgift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.showgift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iscombinationproduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifusegoodsnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billcomment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.promotype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.showpromoname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleefullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleeusercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodscostprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.skippromoid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isservice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.couponcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pricesource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PtypePanel = new ZalneVio.Controls.PanelPos();
            this.BtnHidePType = new ZalneVio.Controls.PictureBoxPos();
            this.PtypeInfoControl = new ZalneVio.Controls.PtypeInfoControl();
            this.ShowPTypePanel = new ZalneVio.Controls.PanelPos();
            this.BtnShowPType = new ZalneVio.Controls.PictureBoxPos();
            this.panelPos3 = new ZalneVio.Controls.PanelPos();
            this.TotalInMoney = new ZalneVio.Controls.LabelPos();
            this.CashMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos17 = new ZalneVio.Controls.LabelPos();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.panelPos4 = new ZalneVio.Controls.PanelPos();
            this.lbmolingshow = new ZalneVio.Controls.LabelPos();
            this.lblTotalQty = new ZalneVio.Controls.LabelPos();
            this.labelPos15 = new ZalneVio.Controls.LabelPos();
            this.PreferenceMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos18 = new ZalneVio.Controls.LabelPos();
            this.lbMoling = new ZalneVio.Controls.LabelPos();
            this.FooterToolPanel = new ZalneVio.Controls.PanelPos();
            this.ToolInMoney = new System.Windows.Forms.Button();
            this.ToolOutMoney = new System.Windows.Forms.Button();
            this.InputPanel = new System.Windows.Forms.Panel();
            this.txbInput = new ZalneVio.Controls.TextBoxPos();
            this.ToolKeyBoard = new ZalneVio.Controls.PictureBoxPos();
            this.lbl_text = new System.Windows.Forms.Label();
            this.ToolMore = new System.Windows.Forms.Button();
            this.ToolCancel = new System.Windows.Forms.Button();
            this.ToolUpdateP = new System.Windows.Forms.Button();
            this.ToolSerial = new System.Windows.Forms.Button();
            this.ToolGetWeight = new System.Windows.Forms.Button();
            this.ToolBack = new System.Windows.Forms.Button();
            this.ToolUserCodeInput = new System.Windows.Forms.Button();
            this.ToolOpenMoneyBox = new System.Windows.Forms.Button();
            this.ToolSalesman = new System.Windows.Forms.Button();
            this.ToolPromo = new System.Windows.Forms.Button();
            this.ToolBalance = new System.Windows.Forms.Button();
            this.ToolModifyPrice = new System.Windows.Forms.Button();
            this.ToolSingleMinusTotal = new System.Windows.Forms.Button();
            this.ToolMinusTotal = new System.Windows.Forms.Button();
            this.ToolSum = new System.Windows.Forms.Button();
            this.ToolDelete = new System.Windows.Forms.Button();
            this.ToolModifyQty = new System.Windows.Forms.Button();
            this.ToolHang = new System.Windows.Forms.Button();
            this.ToolVipInput = new System.Windows.Forms.Button();
            this.ToolPTypeQuery = new System.Windows.Forms.Button();
            this.LockFormPanel = new ZalneVio.Controls.PanelPos();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.btnUnLock = new ZalneVio.Controls.TouchScreenControl.TouchScreenButton();
            this.pictureBoxPos2 = new ZalneVio.Controls.PictureBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.PassWord = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.buttonPos9 = new ZalneVio.Controls.ButtonPos();
            this.buttonPos4 = new ZalneVio.Controls.ButtonPos();
            this.timerGonggao = new System.Windows.Forms.Timer(this.components);
            this.LblDateTime = new ZalneVio.Controls.TouchScreenControl.PosLabelEx();
            this.cmTitleBarMenu.SuspendLayout();
            this.panelPos5.SuspendLayout();
            this.tbPanelMain.SuspendLayout();
            this.tbPannelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.tableLayoutPanelPos1.SuspendLayout();
            this.BodyLayoutPanel.SuspendLayout();
            this.panelPos7.SuspendLayout();
            this.panelPos2.SuspendLayout();
            this.RightToolPanel.SuspendLayout();
            this.panelPos6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.PtypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BtnHidePType)).BeginInit();
            this.ShowPTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BtnShowPType)).BeginInit();
            this.panelPos3.SuspendLayout();
            this.panelPos4.SuspendLayout();
            this.FooterToolPanel.SuspendLayout();
            this.InputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolKeyBoard)).BeginInit();
            this.LockFormPanel.SuspendLayout();
            this.panelPos1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).BeginInit();
            this.SuspendLayout();
            // 
            // cmTitleBarMenu
            // 
            this.cmTitleBarMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.item1,
            this.item2});
            this.cmTitleBarMenu.Name = "cmTitleBarMenu";
            this.cmTitleBarMenu.Size = new System.Drawing.Size(108, 48);
            this.cmTitleBarMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmTitleBarMenu_ItemClicked);
            // 
            // item1
            // 
            this.item1.Name = "item1";
            this.item1.Size = new System.Drawing.Size(107, 22);
            this.item1.Text = "测试1";
            // 
            // item2
            // 
            this.item2.Name = "item2";
            this.item2.Size = new System.Drawing.Size(107, 22);
            this.item2.Text = "测试2";
            // 
            // panelPos5
            // 
            this.panelPos5.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelPos5.BackColor = System.Drawing.Color.FromArgb(58, 90, 150);
            this.panelPos5.BorderColor = System.Drawing.Color.Empty;
            this.panelPos5.BorderVisible = true;
            this.panelPos5.Controls.Add(this.LbTipStatus);
            this.panelPos5.Controls.Add(this.lblInputCodeType);
            this.panelPos5.Controls.Add(this.lblTip);
            this.panelPos5.Controls.Add(this.labelPos3);
            this.panelPos5.Controls.Add(this.lblUpBillCode);
            this.panelPos5.Controls.Add(this.labelPos7);
            this.panelPos5.Controls.Add(this.lblStatus);
            this.panelPos5.Controls.Add(this.labelPos16);
            this.panelPos5.Location = new System.Drawing.Point(3, 728);
            this.panelPos5.Margin = new Padding(0);
            this.panelPos5.Name = "panelPos5";
            this.panelPos5.Size = new System.Drawing.Size(1018, 37);
            this.panelPos5.TabIndex = 12;
            // 
            // LbTipStatus
            // 
            this.LbTipStatus.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.LbTipStatus.AutoSize = true;
            this.LbTipStatus.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.LbTipStatus.ForeColor = System.Drawing.Color.White;
            this.LbTipStatus.Location = new System.Drawing.Point(944, 8);
            this.LbTipStatus.Name = "LbTipStatus";
            this.LbTipStatus.Size = new System.Drawing.Size(37, 20);
            this.LbTipStatus.TabIndex = 10;
            this.LbTipStatus.Text = "空单";
            // 
            // lblInputCodeType
            // 
            this.lblInputCodeType.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lblInputCodeType.AutoSize = true;
            this.lblInputCodeType.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblInputCodeType.Location = new System.Drawing.Point(801, 10);
            this.lblInputCodeType.Name = "lblInputCodeType";
            this.lblInputCodeType.Size = new System.Drawing.Size(0, 20);
            this.lblInputCodeType.TabIndex = 9;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(479, 12);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(101, 12);
            this.lblTip.TabIndex = 7;
            this.lblTip.Text = "开始新的交易....";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.ForeColor = System.Drawing.Color.Red;
            this.labelPos3.Location = new System.Drawing.Point(446, 12);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(41, 12);
            this.labelPos3.TabIndex = 6;
            this.labelPos3.Text = "提示：";
            // 
            // lblUpBillCode
            // 
            this.lblUpBillCode.AutoSize = true;
            this.lblUpBillCode.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblUpBillCode.Location = new System.Drawing.Point(278, 10);
            this.lblUpBillCode.Name = "lblUpBillCode";
            this.lblUpBillCode.Size = new System.Drawing.Size(16, 17);
            this.lblUpBillCode.TabIndex = 5;
            this.lblUpBillCode.Text = "  ";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelPos7.ForeColor = System.Drawing.Color.White;
            this.labelPos7.Location = new System.Drawing.Point(214, 10);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(68, 17);
            this.labelPos7.TabIndex = 4;
            this.labelPos7.Text = "上一单号：";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(75, 11);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(47, 17);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "联机C0";
            // 
            // labelPos16
            // 
            this.labelPos16.AutoSize = true;
            this.labelPos16.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelPos16.ForeColor = System.Drawing.Color.White;
            this.labelPos16.Location = new System.Drawing.Point(5, 11);
            this.labelPos16.Margin = new Padding(0);
            this.labelPos16.Name = "labelPos16";
            this.labelPos16.Size = new System.Drawing.Size(72, 17);
            this.labelPos16.TabIndex = 2;
            this.labelPos16.Text = " 网络状态：";
            // 
            // tbPanelMain
            // 
            this.tbPanelMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tbPanelMain.ColumnCount = 1;
            this.tbPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbPanelMain.Controls.Add(this.tbPannelTop, 0, 0);
            this.tbPanelMain.Controls.Add(this.BodyLayoutPanel, 0, 1);
            this.tbPanelMain.Location = new System.Drawing.Point(3, 24);
            this.tbPanelMain.Margin = new Padding(0);
            this.tbPanelMain.Name = "tbPanelMain";
            this.tbPanelMain.RowCount = 2;
            this.tbPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tbPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 61.66328F));
            this.tbPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbPanelMain.Size = new System.Drawing.Size(1018, 704);
            this.tbPanelMain.TabIndex = 11;
            // 
            // tbPannelTop
            // 
            this.tbPannelTop.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tbPannelTop.BackColor = System.Drawing.Color.FromArgb(59, 90, 150);
            this.tbPannelTop.ColumnCount = 3;
            this.tbPannelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 313F));
            this.tbPannelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbPannelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbPannelTop.Controls.Add(this.logo, 0, 0);
            this.tbPannelTop.Controls.Add(this.tableLayoutPanelPos1, 1, 0);
            this.tbPannelTop.Location = new System.Drawing.Point(0, 0);
            this.tbPannelTop.Margin = new Padding(0);
            this.tbPannelTop.Name = "tbPannelTop";
            this.tbPannelTop.RowCount = 1;
            this.tbPannelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbPannelTop.Size = new System.Drawing.Size(1018, 60);
            this.tbPannelTop.TabIndex = 31;
            // 
            // logo
            // 
            this.logo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.logo.BackColor = System.Drawing.Color.Transparent;
            this.logo.Image = ((System.Drawing.Image)(resources.GetObject("logo.Image")));
            this.logo.Location = new System.Drawing.Point(3, 3);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(260, 54);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.logo.TabIndex = 12;
            this.logo.TabStop = false;
            // 
            // tableLayoutPanelPos1
            // 
            this.tableLayoutPanelPos1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tableLayoutPanelPos1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelPos1.ColumnCount = 10;
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelPos1.Controls.Add(this.VipCardBname, 0, 1);
            this.tableLayoutPanelPos1.Controls.Add(this.labelPos14, 4, 0);
            this.tableLayoutPanelPos1.Controls.Add(this.HangCount, 9, 0);
            this.tableLayoutPanelPos1.Controls.Add(this.labelPos13, 0, 0);
            this.tableLayoutPanelPos1.Controls.Add(this.lblPOSCode, 1, 0);
            this.tableLayoutPanelPos1.Controls.Add(this.lblVipCardInfo, 5, 0);
            this.tableLayoutPanelPos1.Controls.Add(this.labelPos6, 4, 1);
            this.tableLayoutPanelPos1.Controls.Add(this.CouponNote, 5, 1);
            this.tableLayoutPanelPos1.Controls.Add(this.labelPos4, 0, 1);
            this.tableLayoutPanelPos1.Controls.Add(this.lblCashier, 1, 1);
            this.tableLayoutPanelPos1.Controls.Add(this.VipCardCode, 1, 1);
            this.tableLayoutPanelPos1.Controls.Add(this.BeforeCent, 6, 0);
            this.tableLayoutPanelPos1.Controls.Add(this.lblcZyeMoney, 7, 0);
            this.tableLayoutPanelPos1.Controls.Add(this.lblstypecZyeMoney, 8, 0);
            this.tableLayoutPanelPos1.Location = new System.Drawing.Point(316, 3);
            this.tableLayoutPanelPos1.Name = "tableLayoutPanelPos1";
            this.tableLayoutPanelPos1.RowCount = 2;
            this.tableLayoutPanelPos1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPos1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPos1.Size = new System.Drawing.Size(699, 54);
            this.tableLayoutPanelPos1.TabIndex = 14;
            // 
            // VipCardBname
            // 
            this.VipCardBname.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.VipCardBname.AutoSize = true;
            this.VipCardBname.Location = new System.Drawing.Point(73, 27);
            this.VipCardBname.Name = "VipCardBname";
            this.VipCardBname.Size = new System.Drawing.Size(117, 27);
            this.VipCardBname.TabIndex = 22;
            this.VipCardBname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.VipCardBname.Visible = false;
            // 
            // labelPos14
            // 
            this.labelPos14.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.labelPos14.AutoSize = true;
            this.labelPos14.ForeColor = System.Drawing.Color.White;
            this.labelPos14.Location = new System.Drawing.Point(288, 0);
            this.labelPos14.Name = "labelPos14";
            this.labelPos14.Size = new System.Drawing.Size(60, 27);
            this.labelPos14.TabIndex = 15;
            this.labelPos14.Text = "会员卡：";
            this.labelPos14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HangCount
            // 
            this.HangCount.ForeColor = System.Drawing.Color.White;
            this.HangCount.Location = new System.Drawing.Point(652, 0);
            this.HangCount.Name = "HangCount";
            this.HangCount.Size = new System.Drawing.Size(44, 27);
            this.HangCount.TabIndex = 3;
            this.HangCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPos13
            // 
            this.labelPos13.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.labelPos13.AutoSize = true;
            this.labelPos13.ForeColor = System.Drawing.Color.White;
            this.labelPos13.Location = new System.Drawing.Point(3, 0);
            this.labelPos13.Name = "labelPos13";
            this.labelPos13.Size = new System.Drawing.Size(64, 27);
            this.labelPos13.TabIndex = 1;
            this.labelPos13.Text = "POS机号：";
            this.labelPos13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPOSCode
            // 
            this.lblPOSCode.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblPOSCode.AutoSize = true;
            this.lblPOSCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPOSCode.ForeColor = System.Drawing.Color.White;
            this.lblPOSCode.Location = new System.Drawing.Point(73, 0);
            this.lblPOSCode.Name = "lblPOSCode";
            this.lblPOSCode.Size = new System.Drawing.Size(117, 27);
            this.lblPOSCode.TabIndex = 2;
            this.lblPOSCode.Text = "posNum";
            this.lblPOSCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVipCardInfo
            // 
            this.lblVipCardInfo.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblVipCardInfo.AutoSize = true;
            this.lblVipCardInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipCardInfo.ForeColor = System.Drawing.Color.White;
            this.lblVipCardInfo.Location = new System.Drawing.Point(354, 0);
            this.lblVipCardInfo.Name = "lblVipCardInfo";
            this.lblVipCardInfo.Size = new System.Drawing.Size(142, 27);
            this.lblVipCardInfo.TabIndex = 14;
            this.lblVipCardInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPos6
            // 
            this.labelPos6.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.labelPos6.AutoSize = true;
            this.labelPos6.ForeColor = System.Drawing.Color.White;
            this.labelPos6.Location = new System.Drawing.Point(288, 27);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(60, 27);
            this.labelPos6.TabIndex = 19;
            this.labelPos6.Text = "优惠券：";
            this.labelPos6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CouponNote
            // 
            this.CouponNote.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.CouponNote.AutoSize = true;
            this.CouponNote.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CouponNote.ForeColor = System.Drawing.Color.White;
            this.CouponNote.Location = new System.Drawing.Point(354, 27);
            this.CouponNote.Name = "CouponNote";
            this.CouponNote.Size = new System.Drawing.Size(142, 27);
            this.CouponNote.TabIndex = 20;
            this.CouponNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPos4
            // 
            this.labelPos4.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.labelPos4.AutoSize = true;
            this.labelPos4.ForeColor = System.Drawing.Color.White;
            this.labelPos4.Location = new System.Drawing.Point(3, 27);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(64, 27);
            this.labelPos4.TabIndex = 3;
            this.labelPos4.Text = "收银员：";
            this.labelPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCashier
            // 
            this.lblCashier.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblCashier.AutoSize = true;
            this.lblCashier.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCashier.ForeColor = System.Drawing.Color.White;
            this.lblCashier.Location = new System.Drawing.Point(196, 27);
            this.lblCashier.Name = "lblCashier";
            this.lblCashier.Size = new System.Drawing.Size(31, 27);
            this.lblCashier.TabIndex = 4;
            this.lblCashier.Text = "张三";
            this.lblCashier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VipCardCode
            // 
            this.VipCardCode.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.VipCardCode.AutoSize = true;
            this.VipCardCode.Location = new System.Drawing.Point(233, 27);
            this.VipCardCode.Name = "VipCardCode";
            this.VipCardCode.Size = new System.Drawing.Size(49, 27);
            this.VipCardCode.TabIndex = 17;
            this.VipCardCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.VipCardCode.Visible = false;
            // 
            // BeforeCent
            // 
            this.BeforeCent.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.BeforeCent.AutoSize = true;
            this.BeforeCent.Location = new System.Drawing.Point(502, 0);
            this.BeforeCent.Name = "BeforeCent";
            this.BeforeCent.Size = new System.Drawing.Size(104, 27);
            this.BeforeCent.TabIndex = 16;
            this.BeforeCent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BeforeCent.Visible = false;
            // 
            // lblcZyeMoney
            // 
            this.lblcZyeMoney.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblcZyeMoney.AutoSize = true;
            this.lblcZyeMoney.Location = new System.Drawing.Point(612, 0);
            this.lblcZyeMoney.Name = "lblcZyeMoney";
            this.lblcZyeMoney.Size = new System.Drawing.Size(14, 27);
            this.lblcZyeMoney.TabIndex = 18;
            this.lblcZyeMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblcZyeMoney.Visible = false;
            // 
            // lblstypecZyeMoney
            // 
            this.lblstypecZyeMoney.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblstypecZyeMoney.AutoSize = true;
            this.lblstypecZyeMoney.Location = new System.Drawing.Point(632, 0);
            this.lblstypecZyeMoney.Name = "lblstypecZyeMoney";
            this.lblstypecZyeMoney.Size = new System.Drawing.Size(14, 27);
            this.lblstypecZyeMoney.TabIndex = 21;
            this.lblstypecZyeMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblstypecZyeMoney.Visible = false;
            // 
            // BodyLayoutPanel
            // 
            this.BodyLayoutPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.BodyLayoutPanel.AutoSize = true;
            this.BodyLayoutPanel.ColumnCount = 2;
            this.BodyLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.37688F));
            this.BodyLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 74.62312F));
            this.BodyLayoutPanel.Controls.Add(this.panelPos7, 0, 3);
            this.BodyLayoutPanel.Controls.Add(this.panelPos2, 0, 0);
            this.BodyLayoutPanel.Controls.Add(this.panelPos3, 0, 1);
            this.BodyLayoutPanel.Controls.Add(this.panelPos4, 0, 2);
            this.BodyLayoutPanel.Controls.Add(this.FooterToolPanel, 1, 1);
            this.BodyLayoutPanel.Location = new System.Drawing.Point(3, 63);
            this.BodyLayoutPanel.Name = "BodyLayoutPanel";
            this.BodyLayoutPanel.RowCount = 4;
            this.BodyLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.BodyLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            this.BodyLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.BodyLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.BodyLayoutPanel.Size = new System.Drawing.Size(1012, 638);
            this.BodyLayoutPanel.TabIndex = 32;
            this.BodyLayoutPanel.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.OnToolLayoutPanel_CellPaint);
            // 
            // panelPos7
            // 
            this.panelPos7.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelPos7.AutoSize = true;
            this.panelPos7.BorderColor = System.Drawing.Color.Empty;
            this.panelPos7.BorderVisible = true;
            this.BodyLayoutPanel.SetColumnSpan(this.panelPos7, 2);
            this.panelPos7.Controls.Add(this.vKeyboard1);
            this.panelPos7.Location = new System.Drawing.Point(0, 637);
            this.panelPos7.Margin = new Padding(0);
            this.panelPos7.Name = "panelPos7";
            this.panelPos7.Size = new System.Drawing.Size(1012, 1);
            this.panelPos7.TabIndex = 4;
            // 
            // vKeyboard1
            // 
            this.vKeyboard1.AllowDrop = true;
            this.vKeyboard1.AutoSize = true;
            this.vKeyboard1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.vKeyboard1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vKeyboard1.BorderStyle = BorderStyle.FixedSingle;
            this.vKeyboard1.CurrentLanguage = Touch.VKeyBoard.Language.en_US;
            this.vKeyboard1.Dock = DockStyle.Fill;
            this.vKeyboard1.Location = new System.Drawing.Point(0, 0);
            this.vKeyboard1.Margin = new Padding(0);
            this.vKeyboard1.Name = "vKeyboard1";
            this.vKeyboard1.Size = new System.Drawing.Size(1012, 14);
            this.vKeyboard1.TabIndex = 4;
            this.vKeyboard1.Target = null;
            // 
            // panelPos2
            // 
            this.panelPos2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelPos2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelPos2.BorderColor = System.Drawing.Color.Empty;
            this.panelPos2.BorderVisible = true;
            this.BodyLayoutPanel.SetColumnSpan(this.panelPos2, 2);
            this.panelPos2.Controls.Add(this.btnDownKey);
            this.panelPos2.Controls.Add(this.btnUpKey);
            this.panelPos2.Controls.Add(this.RightToolPanel);
            this.panelPos2.Controls.Add(this.panelPos6);
            this.panelPos2.Controls.Add(this.dgvMain);
            this.panelPos2.Controls.Add(this.PtypePanel);
            this.panelPos2.Controls.Add(this.ShowPTypePanel);
            this.panelPos2.Location = new System.Drawing.Point(3, 3);
            this.panelPos2.Name = "panelPos2";
            this.panelPos2.Size = new System.Drawing.Size(1006, 451);
            this.panelPos2.TabIndex = 0;
            // 
            // btnDownKey
            // 
            this.btnDownKey.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnDownKey.BackColor = System.Drawing.Color.FromArgb(230, 237, 240);
            this.btnDownKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownKey.ForeColor = System.Drawing.Color.FromArgb(230, 237, 240);
            this.btnDownKey.Image = global::Calmebex.PosUI.Properties.Resources.DownKey;
            this.btnDownKey.Location = new System.Drawing.Point(61, 403);
            this.btnDownKey.Name = "btnDownKey";
            this.btnDownKey.Size = new System.Drawing.Size(45, 47);
            this.btnDownKey.TabIndex = 122;
            this.btnDownKey.UseVisualStyleBackColor = false;
            this.btnDownKey.Click += new System.EventHandler(this.btnDownKey_Click);
            // 
            // btnUpKey
            // 
            this.btnUpKey.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnUpKey.BackColor = System.Drawing.Color.FromArgb(230, 237, 240);
            this.btnUpKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpKey.ForeColor = System.Drawing.Color.FromArgb(230, 237, 240);
            this.btnUpKey.Image = global::Calmebex.PosUI.Properties.Resources.UpKey;
            this.btnUpKey.Location = new System.Drawing.Point(7, 403);
            this.btnUpKey.Name = "btnUpKey";
            this.btnUpKey.Size = new System.Drawing.Size(45, 47);
            this.btnUpKey.TabIndex = 121;
            this.btnUpKey.UseVisualStyleBackColor = false;
            this.btnUpKey.Click += new System.EventHandler(this.btnUpKey_Click);
            // 
            // RightToolPanel
            // 
            this.RightToolPanel.BackColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.RightToolPanel.Controls.Add(this.ToolPrintPreBill);
            this.RightToolPanel.Controls.Add(this.ToolModifyPassWd);
            this.RightToolPanel.Controls.Add(this.ToolNetWorkChange);
            this.RightToolPanel.Controls.Add(this.ToolLock);
            this.RightToolPanel.Controls.Add(this.ToolGoodsRequest);
            this.RightToolPanel.Controls.Add(this.ToolTradeQuery);
            this.RightToolPanel.Controls.Add(this.ToolDayEnd);
            this.RightToolPanel.Controls.Add(this.ToolSwitchBType);
            this.RightToolPanel.Controls.Add(this.ToolShiftQuery);
            this.RightToolPanel.Controls.Add(this.ToolDayEndDetail);
            this.RightToolPanel.Controls.Add(this.ToolDayEndDel);
            this.RightToolPanel.Controls.Add(this.ToolInOutMoneyQuery);
            this.RightToolPanel.Controls.Add(this.ToolVipManage);
            this.RightToolPanel.Controls.Add(this.ToolStockQuery);
            this.RightToolPanel.Controls.Add(this.ToolShift);
            this.RightToolPanel.Controls.Add(this.ToolSwitchStock);
            this.RightToolPanel.Controls.Add(this.ToolHelp);
            this.RightToolPanel.Controls.Add(this.button1);
            this.RightToolPanel.Controls.Add(this.ToolGift);
            this.RightToolPanel.Controls.Add(this.SysGg);
            this.RightToolPanel.Controls.Add(this.toolDeposit);
            this.RightToolPanel.Controls.Add(this.toolDepositGet);
            this.RightToolPanel.Controls.Add(this.toolDepositSearch);
            this.RightToolPanel.Controls.Add(this.RtoolBillDescription);
            this.RightToolPanel.Controls.Add(this.RtoolBillComment);
            this.RightToolPanel.Controls.Add(this.RtoolCoupon);
            this.RightToolPanel.Controls.Add(this.RtoolCouponOutStock);
            this.RightToolPanel.Controls.Add(this.RtoolCouponBackStock);
            this.RightToolPanel.Controls.Add(this.CouponQueryReport);
            this.RightToolPanel.Controls.Add(this.VipCentToMoney);
            this.RightToolPanel.Controls.Add(this.VipCentToMoneyQuery);
            this.RightToolPanel.Controls.Add(this.btnPosPeripheral);
            this.RightToolPanel.Controls.Add(this.btnVipCardSet);
            this.RightToolPanel.Controls.Add(this.btnElectronicScale);
            this.RightToolPanel.Controls.Add(this.btnElecScaleConfig);
            this.RightToolPanel.Controls.Add(this.btnDeliveryApply);
            this.RightToolPanel.Controls.Add(this.btnDeliveryCheck);
            this.RightToolPanel.Controls.Add(this.btnPtypeDelivery);
            this.RightToolPanel.Controls.Add(this.ModifySerial);
            this.RightToolPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.RightToolPanel.Location = new System.Drawing.Point(646, 0);
            this.RightToolPanel.Name = "RightToolPanel";
            this.RightToolPanel.Size = new System.Drawing.Size(360, 450);
            this.RightToolPanel.TabIndex = 123;
            // 
            // ToolPrintPreBill
            // 
            this.ToolPrintPreBill.BackColor = System.Drawing.Color.Transparent;
            this.ToolPrintPreBill.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolPrintPreBill.BackgroundImage")));
            this.ToolPrintPreBill.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolPrintPreBill.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolPrintPreBill.FlatAppearance.BorderSize = 0;
            this.ToolPrintPreBill.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolPrintPreBill.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolPrintPreBill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolPrintPreBill.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolPrintPreBill.ForeColor = System.Drawing.Color.White;
            this.ToolPrintPreBill.Location = new System.Drawing.Point(1, 1);
            this.ToolPrintPreBill.Margin = new System.Windows.Forms.Padding(1);
            this.ToolPrintPreBill.Name = "ToolPrintPreBill";
            this.ToolPrintPreBill.Size = new System.Drawing.Size(69, 54);
            this.ToolPrintPreBill.TabIndex = 134;
            this.ToolPrintPreBill.Text = "打印上单";
            this.ToolPrintPreBill.UseVisualStyleBackColor = false;
            // 
            // ToolModifyPassWd
            // 
            this.ToolModifyPassWd.BackColor = System.Drawing.Color.Transparent;
            this.ToolModifyPassWd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolModifyPassWd.BackgroundImage")));
            this.ToolModifyPassWd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolModifyPassWd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolModifyPassWd.FlatAppearance.BorderSize = 0;
            this.ToolModifyPassWd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolModifyPassWd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolModifyPassWd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolModifyPassWd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolModifyPassWd.ForeColor = System.Drawing.Color.White;
            this.ToolModifyPassWd.Location = new System.Drawing.Point(1, 57);
            this.ToolModifyPassWd.Margin = new System.Windows.Forms.Padding(1);
            this.ToolModifyPassWd.Name = "ToolModifyPassWd";
            this.ToolModifyPassWd.Size = new System.Drawing.Size(69, 54);
            this.ToolModifyPassWd.TabIndex = 133;
            this.ToolModifyPassWd.Text = "修改密码";
            this.ToolModifyPassWd.UseVisualStyleBackColor = false;
            // 
            // ToolNetWorkChange
            // 
            this.ToolNetWorkChange.BackColor = System.Drawing.Color.Transparent;
            this.ToolNetWorkChange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolNetWorkChange.BackgroundImage")));
            this.ToolNetWorkChange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolNetWorkChange.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolNetWorkChange.FlatAppearance.BorderSize = 0;
            this.ToolNetWorkChange.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolNetWorkChange.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolNetWorkChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolNetWorkChange.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolNetWorkChange.ForeColor = System.Drawing.Color.White;
            this.ToolNetWorkChange.Location = new System.Drawing.Point(1, 113);
            this.ToolNetWorkChange.Margin = new System.Windows.Forms.Padding(1);
            this.ToolNetWorkChange.Name = "ToolNetWorkChange";
            this.ToolNetWorkChange.Size = new System.Drawing.Size(69, 54);
            this.ToolNetWorkChange.TabIndex = 132;
            this.ToolNetWorkChange.Text = "单机联机";
            this.ToolNetWorkChange.UseVisualStyleBackColor = false;
            // 
            // ToolLock
            // 
            this.ToolLock.BackColor = System.Drawing.Color.Transparent;
            this.ToolLock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolLock.BackgroundImage")));
            this.ToolLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolLock.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolLock.FlatAppearance.BorderSize = 0;
            this.ToolLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolLock.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolLock.ForeColor = System.Drawing.Color.White;
            this.ToolLock.Location = new System.Drawing.Point(1, 169);
            this.ToolLock.Margin = new System.Windows.Forms.Padding(1);
            this.ToolLock.Name = "ToolLock";
            this.ToolLock.Size = new System.Drawing.Size(69, 54);
            this.ToolLock.TabIndex = 131;
            this.ToolLock.Text = "锁屏";
            this.ToolLock.UseVisualStyleBackColor = false;
            // 
            // ToolGoodsRequest
            // 
            this.ToolGoodsRequest.BackColor = System.Drawing.Color.Transparent;
            this.ToolGoodsRequest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolGoodsRequest.BackgroundImage")));
            this.ToolGoodsRequest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolGoodsRequest.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolGoodsRequest.FlatAppearance.BorderSize = 0;
            this.ToolGoodsRequest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolGoodsRequest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolGoodsRequest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolGoodsRequest.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolGoodsRequest.ForeColor = System.Drawing.Color.White;
            this.ToolGoodsRequest.Location = new System.Drawing.Point(1, 225);
            this.ToolGoodsRequest.Margin = new System.Windows.Forms.Padding(1);
            this.ToolGoodsRequest.Name = "ToolGoodsRequest";
            this.ToolGoodsRequest.Size = new System.Drawing.Size(69, 54);
            this.ToolGoodsRequest.TabIndex = 130;
            this.ToolGoodsRequest.Text = "调货申请";
            this.ToolGoodsRequest.UseVisualStyleBackColor = false;
            // 
            // ToolTradeQuery
            // 
            this.ToolTradeQuery.BackColor = System.Drawing.Color.Transparent;
            this.ToolTradeQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolTradeQuery.BackgroundImage")));
            this.ToolTradeQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolTradeQuery.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolTradeQuery.FlatAppearance.BorderSize = 0;
            this.ToolTradeQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolTradeQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolTradeQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolTradeQuery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolTradeQuery.ForeColor = System.Drawing.Color.White;
            this.ToolTradeQuery.Location = new System.Drawing.Point(1, 281);
            this.ToolTradeQuery.Margin = new System.Windows.Forms.Padding(1);
            this.ToolTradeQuery.Name = "ToolTradeQuery";
            this.ToolTradeQuery.Size = new System.Drawing.Size(69, 54);
            this.ToolTradeQuery.TabIndex = 129;
            this.ToolTradeQuery.Text = "交易查询";
            this.ToolTradeQuery.UseVisualStyleBackColor = false;
            // 
            // ToolDayEnd
            // 
            this.ToolDayEnd.BackColor = System.Drawing.Color.Transparent;
            this.ToolDayEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolDayEnd.BackgroundImage")));
            this.ToolDayEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolDayEnd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolDayEnd.FlatAppearance.BorderSize = 0;
            this.ToolDayEnd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolDayEnd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolDayEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolDayEnd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolDayEnd.ForeColor = System.Drawing.Color.White;
            this.ToolDayEnd.Location = new System.Drawing.Point(1, 337);
            this.ToolDayEnd.Margin = new System.Windows.Forms.Padding(1);
            this.ToolDayEnd.Name = "ToolDayEnd";
            this.ToolDayEnd.Size = new System.Drawing.Size(69, 54);
            this.ToolDayEnd.TabIndex = 128;
            this.ToolDayEnd.Text = "日结";
            this.ToolDayEnd.UseVisualStyleBackColor = false;
            // 
            // ToolSwitchBType
            // 
            this.ToolSwitchBType.BackColor = System.Drawing.Color.Transparent;
            this.ToolSwitchBType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolSwitchBType.BackgroundImage")));
            this.ToolSwitchBType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolSwitchBType.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolSwitchBType.FlatAppearance.BorderSize = 0;
            this.ToolSwitchBType.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolSwitchBType.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolSwitchBType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolSwitchBType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolSwitchBType.ForeColor = System.Drawing.Color.White;
            this.ToolSwitchBType.Location = new System.Drawing.Point(1, 393);
            this.ToolSwitchBType.Margin = new System.Windows.Forms.Padding(1);
            this.ToolSwitchBType.Name = "ToolSwitchBType";
            this.ToolSwitchBType.Size = new System.Drawing.Size(69, 54);
            this.ToolSwitchBType.TabIndex = 127;
            this.ToolSwitchBType.Text = "切换客户";
            this.ToolSwitchBType.UseVisualStyleBackColor = false;
            // 
            // ToolShiftQuery
            // 
            this.ToolShiftQuery.BackColor = System.Drawing.Color.Transparent;
            this.ToolShiftQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolShiftQuery.BackgroundImage")));
            this.ToolShiftQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolShiftQuery.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolShiftQuery.FlatAppearance.BorderSize = 0;
            this.ToolShiftQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolShiftQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolShiftQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolShiftQuery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolShiftQuery.ForeColor = System.Drawing.Color.White;
            this.ToolShiftQuery.Location = new System.Drawing.Point(72, 1);
            this.ToolShiftQuery.Margin = new System.Windows.Forms.Padding(1);
            this.ToolShiftQuery.Name = "ToolShiftQuery";
            this.ToolShiftQuery.Size = new System.Drawing.Size(69, 54);
            this.ToolShiftQuery.TabIndex = 126;
            this.ToolShiftQuery.Text = "交班查询";
            this.ToolShiftQuery.UseVisualStyleBackColor = false;
            // 
            // ToolDayEndDetail
            // 
            this.ToolDayEndDetail.BackColor = System.Drawing.Color.Transparent;
            this.ToolDayEndDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolDayEndDetail.BackgroundImage")));
            this.ToolDayEndDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolDayEndDetail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolDayEndDetail.FlatAppearance.BorderSize = 0;
            this.ToolDayEndDetail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolDayEndDetail.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolDayEndDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolDayEndDetail.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolDayEndDetail.ForeColor = System.Drawing.Color.White;
            this.ToolDayEndDetail.Location = new System.Drawing.Point(72, 57);
            this.ToolDayEndDetail.Margin = new System.Windows.Forms.Padding(1);
            this.ToolDayEndDetail.Name = "ToolDayEndDetail";
            this.ToolDayEndDetail.Size = new System.Drawing.Size(69, 54);
            this.ToolDayEndDetail.TabIndex = 125;
            this.ToolDayEndDetail.Text = "日结明细";
            this.ToolDayEndDetail.UseVisualStyleBackColor = false;
            // 
            // ToolDayEndDel
            // 
            this.ToolDayEndDel.BackColor = System.Drawing.Color.Transparent;
            this.ToolDayEndDel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolDayEndDel.BackgroundImage")));
            this.ToolDayEndDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolDayEndDel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolDayEndDel.FlatAppearance.BorderSize = 0;
            this.ToolDayEndDel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolDayEndDel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolDayEndDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolDayEndDel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolDayEndDel.ForeColor = System.Drawing.Color.White;
            this.ToolDayEndDel.Location = new System.Drawing.Point(72, 113);
            this.ToolDayEndDel.Margin = new System.Windows.Forms.Padding(1);
            this.ToolDayEndDel.Name = "ToolDayEndDel";
            this.ToolDayEndDel.Size = new System.Drawing.Size(69, 54);
            this.ToolDayEndDel.TabIndex = 124;
            this.ToolDayEndDel.Text = "日结删除";
            this.ToolDayEndDel.UseVisualStyleBackColor = false;
            // 
            // ToolInOutMoneyQuery
            // 
            this.ToolInOutMoneyQuery.BackColor = System.Drawing.Color.Transparent;
            this.ToolInOutMoneyQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolInOutMoneyQuery.BackgroundImage")));
            this.ToolInOutMoneyQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolInOutMoneyQuery.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolInOutMoneyQuery.FlatAppearance.BorderSize = 0;
            this.ToolInOutMoneyQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolInOutMoneyQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolInOutMoneyQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolInOutMoneyQuery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolInOutMoneyQuery.ForeColor = System.Drawing.Color.White;
            this.ToolInOutMoneyQuery.Location = new System.Drawing.Point(72, 169);
            this.ToolInOutMoneyQuery.Margin = new System.Windows.Forms.Padding(1);
            this.ToolInOutMoneyQuery.Name = "ToolInOutMoneyQuery";
            this.ToolInOutMoneyQuery.Size = new System.Drawing.Size(69, 54);
            this.ToolInOutMoneyQuery.TabIndex = 123;
            this.ToolInOutMoneyQuery.Text = "出入款查询";
            this.ToolInOutMoneyQuery.UseVisualStyleBackColor = false;
            // 
            // ToolVipManage
            // 
            this.ToolVipManage.BackColor = System.Drawing.Color.Transparent;
            this.ToolVipManage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolVipManage.BackgroundImage")));
            this.ToolVipManage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolVipManage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolVipManage.FlatAppearance.BorderSize = 0;
            this.ToolVipManage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolVipManage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolVipManage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolVipManage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolVipManage.ForeColor = System.Drawing.Color.White;
            this.ToolVipManage.Location = new System.Drawing.Point(72, 225);
            this.ToolVipManage.Margin = new System.Windows.Forms.Padding(1);
            this.ToolVipManage.Name = "ToolVipManage";
            this.ToolVipManage.Size = new System.Drawing.Size(69, 54);
            this.ToolVipManage.TabIndex = 122;
            this.ToolVipManage.Text = "会员管理";
            this.ToolVipManage.UseVisualStyleBackColor = false;
            // 
            // ToolStockQuery
            // 
            this.ToolStockQuery.BackColor = System.Drawing.Color.Transparent;
            this.ToolStockQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolStockQuery.BackgroundImage")));
            this.ToolStockQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolStockQuery.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolStockQuery.FlatAppearance.BorderSize = 0;
            this.ToolStockQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolStockQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolStockQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolStockQuery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolStockQuery.ForeColor = System.Drawing.Color.White;
            this.ToolStockQuery.Location = new System.Drawing.Point(72, 281);
            this.ToolStockQuery.Margin = new System.Windows.Forms.Padding(1);
            this.ToolStockQuery.Name = "ToolStockQuery";
            this.ToolStockQuery.Size = new System.Drawing.Size(69, 54);
            this.ToolStockQuery.TabIndex = 120;
            this.ToolStockQuery.Text = "库存查询";
            this.ToolStockQuery.UseVisualStyleBackColor = false;
            // 
            // ToolShift
            // 
            this.ToolShift.BackColor = System.Drawing.Color.Transparent;
            this.ToolShift.BackgroundImage = Resources.button_righttool;
            this.ToolShift.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolShift.FlatAppearance.BorderSize = 0;
            this.ToolShift.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolShift.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolShift.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolShift.ForeColor = System.Drawing.Color.White;
            this.ToolShift.Location = new System.Drawing.Point(72, 337);
            this.ToolShift.Margin = new System.Windows.Forms.Padding(1);
            this.ToolShift.Name = "ToolShift";
            this.ToolShift.Size = new System.Drawing.Size(69, 54);
            this.ToolShift.TabIndex = 128;
            this.ToolShift.Text = "交班";
            this.ToolShift.UseVisualStyleBackColor = false;
            // 
            // ToolSwitchStock
            // 
            this.ToolSwitchStock.BackColor = System.Drawing.Color.Transparent;
            this.ToolSwitchStock.BackgroundImage = Resources.button_righttool;
            this.ToolSwitchStock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolSwitchStock.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolSwitchStock.FlatAppearance.BorderSize = 0;
            this.ToolSwitchStock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolSwitchStock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolSwitchStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolSwitchStock.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolSwitchStock.ForeColor = System.Drawing.Color.White;
            this.ToolSwitchStock.Location = new System.Drawing.Point(72, 393);
            this.ToolSwitchStock.Margin = new System.Windows.Forms.Padding(1);
            this.ToolSwitchStock.Name = "ToolSwitchStock";
            this.ToolSwitchStock.Size = new System.Drawing.Size(69, 54);
            this.ToolSwitchStock.TabIndex = 135;
            this.ToolSwitchStock.Text = "切换仓库";
            this.ToolSwitchStock.UseVisualStyleBackColor = false;
            // 
            // ToolHelp
            // 
            this.ToolHelp.BackColor = System.Drawing.Color.Transparent;
            this.ToolHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolHelp.BackgroundImage")));
            this.ToolHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolHelp.FlatAppearance.BorderSize = 0;
            this.ToolHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolHelp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolHelp.ForeColor = System.Drawing.Color.White;
            this.ToolHelp.Location = new System.Drawing.Point(143, 1);
            this.ToolHelp.Margin = new System.Windows.Forms.Padding(1);
            this.ToolHelp.Name = "ToolHelp";
            this.ToolHelp.Size = new System.Drawing.Size(69, 54);
            this.ToolHelp.TabIndex = 136;
            this.ToolHelp.Text = "帮助";
            this.ToolHelp.UseVisualStyleBackColor = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(143, 57);
            this.button1.Margin = new System.Windows.Forms.Padding(1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 54);
            this.button1.TabIndex = 137;
            this.button1.Text = "数据下载";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ToolGift
            // 
            this.ToolGift.BackColor = System.Drawing.Color.Transparent;
            this.ToolGift.BackgroundImage = Resources.button_righttool;
            this.ToolGift.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolGift.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolGift.FlatAppearance.BorderSize = 0;
            this.ToolGift.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolGift.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolGift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolGift.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolGift.ForeColor = System.Drawing.Color.White;
            this.ToolGift.Location = new System.Drawing.Point(143, 113);
            this.ToolGift.Margin = new System.Windows.Forms.Padding(1);
            this.ToolGift.Name = "ToolGift";
            this.ToolGift.Size = new System.Drawing.Size(69, 54);
            this.ToolGift.TabIndex = 138;
            this.ToolGift.Text = "赠送商品";
            this.ToolGift.UseVisualStyleBackColor = false;
            // 
            // SysGg
            // 
            this.SysGg.BackColor = System.Drawing.Color.Transparent;
            this.SysGg.BackgroundImage = Resources.button_righttool;
            this.SysGg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SysGg.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.SysGg.FlatAppearance.BorderSize = 0;
            this.SysGg.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.SysGg.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.SysGg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SysGg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.SysGg.ForeColor = System.Drawing.Color.White;
            this.SysGg.Location = new System.Drawing.Point(143, 169);
            this.SysGg.Margin = new System.Windows.Forms.Padding(1);
            this.SysGg.Name = "SysGg";
            this.SysGg.Size = new System.Drawing.Size(69, 54);
            this.SysGg.TabIndex = 139;
            this.SysGg.Text = "系统公告";
            this.SysGg.UseVisualStyleBackColor = false;
            // 
            // toolDeposit
            // 
            this.toolDeposit.BackColor = System.Drawing.Color.Transparent;
            this.toolDeposit.BackgroundImage = Resources.button_righttool;
            this.toolDeposit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolDeposit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.toolDeposit.FlatAppearance.BorderSize = 0;
            this.toolDeposit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.toolDeposit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.toolDeposit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolDeposit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.toolDeposit.ForeColor = System.Drawing.Color.White;
            this.toolDeposit.Location = new System.Drawing.Point(143, 225);
            this.toolDeposit.Margin = new System.Windows.Forms.Padding(1);
            this.toolDeposit.Name = "toolDeposit";
            this.toolDeposit.Size = new System.Drawing.Size(69, 54);
            this.toolDeposit.TabIndex = 140;
            this.toolDeposit.Text = "寄存";
            this.toolDeposit.UseVisualStyleBackColor = false;
            // 
            // toolDepositGet
            // 
            this.toolDepositGet.BackColor = System.Drawing.Color.Transparent;
            this.toolDepositGet.BackgroundImage = Resources.button_righttool;
            this.toolDepositGet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolDepositGet.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.toolDepositGet.FlatAppearance.BorderSize = 0;
            this.toolDepositGet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.toolDepositGet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.toolDepositGet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolDepositGet.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.toolDepositGet.ForeColor = System.Drawing.Color.White;
            this.toolDepositGet.Location = new System.Drawing.Point(143, 281);
            this.toolDepositGet.Margin = new System.Windows.Forms.Padding(1);
            this.toolDepositGet.Name = "toolDepositGet";
            this.toolDepositGet.Size = new System.Drawing.Size(69, 54);
            this.toolDepositGet.TabIndex = 141;
            this.toolDepositGet.Text = "寄存取货";
            this.toolDepositGet.UseVisualStyleBackColor = false;
            // 
            // toolDepositSearch
            // 
            this.toolDepositSearch.BackColor = System.Drawing.Color.Transparent;
            this.toolDepositSearch.BackgroundImage = Resources.button_righttool;
            this.toolDepositSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolDepositSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.toolDepositSearch.FlatAppearance.BorderSize = 0;
            this.toolDepositSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.toolDepositSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.toolDepositSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolDepositSearch.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.toolDepositSearch.ForeColor = System.Drawing.Color.White;
            this.toolDepositSearch.Location = new System.Drawing.Point(143, 337);
            this.toolDepositSearch.Margin = new System.Windows.Forms.Padding(1);
            this.toolDepositSearch.Name = "toolDepositSearch";
            this.toolDepositSearch.Size = new System.Drawing.Size(69, 54);
            this.toolDepositSearch.TabIndex = 142;
            this.toolDepositSearch.Text = "寄存查询";
            this.toolDepositSearch.UseVisualStyleBackColor = false;
            // 
            // RtoolBillDescription
            // 
            this.RtoolBillDescription.BackColor = System.Drawing.Color.Transparent;
            this.RtoolBillDescription.BackgroundImage = Resources.button_righttool;
            this.RtoolBillDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.RtoolBillDescription.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.RtoolBillDescription.FlatAppearance.BorderSize = 0;
            this.RtoolBillDescription.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.RtoolBillDescription.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.RtoolBillDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RtoolBillDescription.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.RtoolBillDescription.ForeColor = System.Drawing.Color.White;
            this.RtoolBillDescription.Location = new System.Drawing.Point(143, 393);
            this.RtoolBillDescription.Margin = new System.Windows.Forms.Padding(1);
            this.RtoolBillDescription.Name = "RtoolBillDescription";
            this.RtoolBillDescription.Size = new System.Drawing.Size(69, 54);
            this.RtoolBillDescription.TabIndex = 143;
            this.RtoolBillDescription.Text = "整单说明";
            this.RtoolBillDescription.UseVisualStyleBackColor = false;
            // 
            // RtoolBillComment
            // 
            this.RtoolBillComment.BackColor = System.Drawing.Color.Transparent;
            this.RtoolBillComment.BackgroundImage = Resources.button_righttool;
            this.RtoolBillComment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.RtoolBillComment.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.RtoolBillComment.FlatAppearance.BorderSize = 0;
            this.RtoolBillComment.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.RtoolBillComment.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.RtoolBillComment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RtoolBillComment.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.RtoolBillComment.ForeColor = System.Drawing.Color.White;
            this.RtoolBillComment.Location = new System.Drawing.Point(214, 1);
            this.RtoolBillComment.Margin = new System.Windows.Forms.Padding(1);
            this.RtoolBillComment.Name = "RtoolBillComment";
            this.RtoolBillComment.Size = new System.Drawing.Size(69, 54);
            this.RtoolBillComment.TabIndex = 144;
            this.RtoolBillComment.Text = "明细备注";
            this.RtoolBillComment.UseVisualStyleBackColor = false;
            // 
            // RtoolCoupon
            // 
            this.RtoolCoupon.BackColor = System.Drawing.Color.Transparent;
            this.RtoolCoupon.BackgroundImage = Resources.button_righttool;
            this.RtoolCoupon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.RtoolCoupon.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.RtoolCoupon.FlatAppearance.BorderSize = 0;
            this.RtoolCoupon.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.RtoolCoupon.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.RtoolCoupon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RtoolCoupon.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.RtoolCoupon.ForeColor = System.Drawing.Color.White;
            this.RtoolCoupon.Location = new System.Drawing.Point(214, 57);
            this.RtoolCoupon.Margin = new System.Windows.Forms.Padding(1);
            this.RtoolCoupon.Name = "RtoolCoupon";
            this.RtoolCoupon.Size = new System.Drawing.Size(69, 54);
            this.RtoolCoupon.TabIndex = 145;
            this.RtoolCoupon.Text = "优惠券";
            this.RtoolCoupon.UseVisualStyleBackColor = false;
            // 
            // RtoolCouponOutStock
            // 
            this.RtoolCouponOutStock.BackColor = System.Drawing.Color.Transparent;
            this.RtoolCouponOutStock.BackgroundImage = Resources.button_righttool;
            this.RtoolCouponOutStock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.RtoolCouponOutStock.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.RtoolCouponOutStock.FlatAppearance.BorderSize = 0;
            this.RtoolCouponOutStock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.RtoolCouponOutStock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.RtoolCouponOutStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RtoolCouponOutStock.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.RtoolCouponOutStock.ForeColor = System.Drawing.Color.White;
            this.RtoolCouponOutStock.Location = new System.Drawing.Point(214, 113);
            this.RtoolCouponOutStock.Margin = new System.Windows.Forms.Padding(1);
            this.RtoolCouponOutStock.Name = "RtoolCouponOutStock";
            this.RtoolCouponOutStock.Size = new System.Drawing.Size(69, 54);
            this.RtoolCouponOutStock.TabIndex = 146;
            this.RtoolCouponOutStock.Text = "优惠券出库";
            this.RtoolCouponOutStock.UseVisualStyleBackColor = false;
            // 
            // RtoolCouponBackStock
            // 
            this.RtoolCouponBackStock.BackColor = System.Drawing.Color.Transparent;
            this.RtoolCouponBackStock.BackgroundImage = Resources.button_righttool;
            this.RtoolCouponBackStock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.RtoolCouponBackStock.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.RtoolCouponBackStock.FlatAppearance.BorderSize = 0;
            this.RtoolCouponBackStock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.RtoolCouponBackStock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.RtoolCouponBackStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RtoolCouponBackStock.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.RtoolCouponBackStock.ForeColor = System.Drawing.Color.White;
            this.RtoolCouponBackStock.Location = new System.Drawing.Point(214, 169);
            this.RtoolCouponBackStock.Margin = new System.Windows.Forms.Padding(1);
            this.RtoolCouponBackStock.Name = "RtoolCouponBackStock";
            this.RtoolCouponBackStock.Size = new System.Drawing.Size(69, 54);
            this.RtoolCouponBackStock.TabIndex = 147;
            this.RtoolCouponBackStock.Text = "优惠券退库";
            this.RtoolCouponBackStock.UseVisualStyleBackColor = false;
            // 
            // CouponQueryReport
            // 
            this.CouponQueryReport.BackColor = System.Drawing.Color.Transparent;
            this.CouponQueryReport.BackgroundImage = Resources.button_righttool;
            this.CouponQueryReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CouponQueryReport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.CouponQueryReport.FlatAppearance.BorderSize = 0;
            this.CouponQueryReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.CouponQueryReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.CouponQueryReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CouponQueryReport.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.CouponQueryReport.ForeColor = System.Drawing.Color.White;
            this.CouponQueryReport.Location = new System.Drawing.Point(214, 225);
            this.CouponQueryReport.Margin = new System.Windows.Forms.Padding(1);
            this.CouponQueryReport.Name = "CouponQueryReport";
            this.CouponQueryReport.Size = new System.Drawing.Size(69, 54);
            this.CouponQueryReport.TabIndex = 148;
            this.CouponQueryReport.Text = "优惠券报表";
            this.CouponQueryReport.UseVisualStyleBackColor = false;
            // 
            // VipCentToMoney
            // 
            this.VipCentToMoney.BackColor = System.Drawing.Color.Transparent;
            this.VipCentToMoney.BackgroundImage = Resources.button_righttool;
            this.VipCentToMoney.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.VipCentToMoney.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.VipCentToMoney.FlatAppearance.BorderSize = 0;
            this.VipCentToMoney.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.VipCentToMoney.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.VipCentToMoney.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VipCentToMoney.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.VipCentToMoney.ForeColor = System.Drawing.Color.White;
            this.VipCentToMoney.Location = new System.Drawing.Point(214, 281);
            this.VipCentToMoney.Margin = new System.Windows.Forms.Padding(1);
            this.VipCentToMoney.Name = "VipCentToMoney";
            this.VipCentToMoney.Size = new System.Drawing.Size(69, 54);
            this.VipCentToMoney.TabIndex = 149;
            this.VipCentToMoney.Text = "积分转储值";
            this.VipCentToMoney.UseVisualStyleBackColor = false;
            // 
            // VipCentToMoneyQuery
            // 
            this.VipCentToMoneyQuery.BackColor = System.Drawing.Color.Transparent;
            this.VipCentToMoneyQuery.BackgroundImage = Resources.button_righttool;
            this.VipCentToMoneyQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.VipCentToMoneyQuery.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.VipCentToMoneyQuery.FlatAppearance.BorderSize = 0;
            this.VipCentToMoneyQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.VipCentToMoneyQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.VipCentToMoneyQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VipCentToMoneyQuery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.VipCentToMoneyQuery.ForeColor = System.Drawing.Color.White;
            this.VipCentToMoneyQuery.Location = new System.Drawing.Point(214, 337);
            this.VipCentToMoneyQuery.Margin = new System.Windows.Forms.Padding(1);
            this.VipCentToMoneyQuery.Name = "VipCentToMoneyQuery";
            this.VipCentToMoneyQuery.Size = new System.Drawing.Size(69, 54);
            this.VipCentToMoneyQuery.TabIndex = 150;
            this.VipCentToMoneyQuery.Text = "积分转储值查询";
            this.VipCentToMoneyQuery.UseVisualStyleBackColor = false;
            // 
            // btnPosPeripheral
            // 
            this.btnPosPeripheral.BackColor = System.Drawing.Color.Transparent;
            this.btnPosPeripheral.BackgroundImage = Resources.button_righttool;
            this.btnPosPeripheral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPosPeripheral.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.btnPosPeripheral.FlatAppearance.BorderSize = 0;
            this.btnPosPeripheral.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPosPeripheral.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPosPeripheral.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPosPeripheral.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnPosPeripheral.ForeColor = System.Drawing.Color.White;
            this.btnPosPeripheral.Location = new System.Drawing.Point(214, 393);
            this.btnPosPeripheral.Margin = new System.Windows.Forms.Padding(1);
            this.btnPosPeripheral.Name = "btnPosPeripheral";
            this.btnPosPeripheral.Size = new System.Drawing.Size(69, 54);
            this.btnPosPeripheral.TabIndex = 157;
            this.btnPosPeripheral.Text = "POS外设配置";
            this.btnPosPeripheral.UseVisualStyleBackColor = false;
            // 
            // btnVipCardSet
            // 
            this.btnVipCardSet.BackColor = System.Drawing.Color.Transparent;
            this.btnVipCardSet.BackgroundImage = Resources.button_righttool;
            this.btnVipCardSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVipCardSet.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.btnVipCardSet.FlatAppearance.BorderSize = 0;
            this.btnVipCardSet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVipCardSet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVipCardSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVipCardSet.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnVipCardSet.ForeColor = System.Drawing.Color.White;
            this.btnVipCardSet.Location = new System.Drawing.Point(285, 1);
            this.btnVipCardSet.Margin = new System.Windows.Forms.Padding(1);
            this.btnVipCardSet.Name = "btnVipCardSet";
            this.btnVipCardSet.Size = new System.Drawing.Size(69, 54);
            this.btnVipCardSet.TabIndex = 154;
            this.btnVipCardSet.Text = "读卡器设置";
            this.btnVipCardSet.UseVisualStyleBackColor = false;
            // 
            // btnElectronicScale
            // 
            this.btnElectronicScale.BackColor = System.Drawing.Color.Transparent;
            this.btnElectronicScale.BackgroundImage = Resources.button_righttool;
            this.btnElectronicScale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnElectronicScale.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.btnElectronicScale.FlatAppearance.BorderSize = 0;
            this.btnElectronicScale.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnElectronicScale.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnElectronicScale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnElectronicScale.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnElectronicScale.ForeColor = System.Drawing.Color.White;
            this.btnElectronicScale.Location = new System.Drawing.Point(285, 57);
            this.btnElectronicScale.Margin = new System.Windows.Forms.Padding(1);
            this.btnElectronicScale.Name = "btnElectronicScale";
            this.btnElectronicScale.Size = new System.Drawing.Size(69, 54);
            this.btnElectronicScale.TabIndex = 155;
            this.btnElectronicScale.Text = "电子秤传输";
            this.btnElectronicScale.UseVisualStyleBackColor = false;
            // 
            // btnElecScaleConfig
            // 
            this.btnElecScaleConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnElecScaleConfig.BackgroundImage = Resources.button_righttool;
            this.btnElecScaleConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnElecScaleConfig.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.btnElecScaleConfig.FlatAppearance.BorderSize = 0;
            this.btnElecScaleConfig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnElecScaleConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnElecScaleConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnElecScaleConfig.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnElecScaleConfig.ForeColor = System.Drawing.Color.White;
            this.btnElecScaleConfig.Location = new System.Drawing.Point(285, 113);
            this.btnElecScaleConfig.Margin = new System.Windows.Forms.Padding(1);
            this.btnElecScaleConfig.Name = "btnElecScaleConfig";
            this.btnElecScaleConfig.Size = new System.Drawing.Size(69, 54);
            this.btnElecScaleConfig.TabIndex = 156;
            this.btnElecScaleConfig.Text = "通讯秤配置";
            this.btnElecScaleConfig.UseVisualStyleBackColor = false;
            // 
            // btnDeliveryApply
            // 
            this.btnDeliveryApply.BackColor = System.Drawing.Color.Transparent;
            this.btnDeliveryApply.BackgroundImage = Resources.button_righttool;
            this.btnDeliveryApply.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDeliveryApply.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.btnDeliveryApply.FlatAppearance.BorderSize = 0;
            this.btnDeliveryApply.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeliveryApply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeliveryApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryApply.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnDeliveryApply.ForeColor = System.Drawing.Color.White;
            this.btnDeliveryApply.Location = new System.Drawing.Point(285, 169);
            this.btnDeliveryApply.Margin = new System.Windows.Forms.Padding(1);
            this.btnDeliveryApply.Name = "btnDeliveryApply";
            this.btnDeliveryApply.Size = new System.Drawing.Size(69, 54);
            this.btnDeliveryApply.TabIndex = 151;
            this.btnDeliveryApply.Text = "要货申请";
            this.btnDeliveryApply.UseVisualStyleBackColor = false;
            // 
            // btnDeliveryCheck
            // 
            this.btnDeliveryCheck.BackColor = System.Drawing.Color.Transparent;
            this.btnDeliveryCheck.BackgroundImage = Resources.button_righttool;
            this.btnDeliveryCheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDeliveryCheck.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.btnDeliveryCheck.FlatAppearance.BorderSize = 0;
            this.btnDeliveryCheck.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeliveryCheck.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeliveryCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryCheck.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnDeliveryCheck.ForeColor = System.Drawing.Color.White;
            this.btnDeliveryCheck.Location = new System.Drawing.Point(285, 225);
            this.btnDeliveryCheck.Margin = new System.Windows.Forms.Padding(1);
            this.btnDeliveryCheck.Name = "btnDeliveryCheck";
            this.btnDeliveryCheck.Size = new System.Drawing.Size(69, 54);
            this.btnDeliveryCheck.TabIndex = 153;
            this.btnDeliveryCheck.Text = "门店配送验收";
            this.btnDeliveryCheck.UseVisualStyleBackColor = false;
            // 
            // btnPtypeDelivery
            // 
            this.btnPtypeDelivery.BackColor = System.Drawing.Color.Transparent;
            this.btnPtypeDelivery.BackgroundImage = Resources.button_righttool;
            this.btnPtypeDelivery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPtypeDelivery.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.btnPtypeDelivery.FlatAppearance.BorderSize = 0;
            this.btnPtypeDelivery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPtypeDelivery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPtypeDelivery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPtypeDelivery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnPtypeDelivery.ForeColor = System.Drawing.Color.White;
            this.btnPtypeDelivery.Location = new System.Drawing.Point(285, 281);
            this.btnPtypeDelivery.Margin = new System.Windows.Forms.Padding(1);
            this.btnPtypeDelivery.Name = "btnPtypeDelivery";
            this.btnPtypeDelivery.Size = new System.Drawing.Size(69, 54);
            this.btnPtypeDelivery.TabIndex = 152;
            this.btnPtypeDelivery.Text = "商品配送统计";
            this.btnPtypeDelivery.UseVisualStyleBackColor = false;
            // 
            // ModifySerial
            // 
            this.ModifySerial.BackColor = System.Drawing.Color.Transparent;
            this.ModifySerial.BackgroundImage = Resources.button_righttool;
            this.ModifySerial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ModifySerial.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ModifySerial.FlatAppearance.BorderSize = 0;
            this.ModifySerial.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ModifySerial.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ModifySerial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ModifySerial.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ModifySerial.ForeColor = System.Drawing.Color.White;
            this.ModifySerial.Location = new System.Drawing.Point(285, 337);
            this.ModifySerial.Margin = new System.Windows.Forms.Padding(1);
            this.ModifySerial.Name = "ModifySerial";
            this.ModifySerial.Size = new System.Drawing.Size(69, 54);
            this.ModifySerial.TabIndex = 158;
            this.ModifySerial.Text = "序列号删除";
            this.ModifySerial.UseVisualStyleBackColor = false;
            // 
            // panelPos6
            // 
            this.panelPos6.BorderColor = System.Drawing.Color.Empty;
            this.panelPos6.BorderVisible = true;
            this.panelPos6.Controls.Add(this.TotalMoney);
            this.panelPos6.Controls.Add(this.BillCode);
            this.panelPos6.Controls.Add(this.labelPos5);
            this.panelPos6.Controls.Add(this.labelPos8);
            this.panelPos6.Location = new System.Drawing.Point(0, 0);
            this.panelPos6.Name = "panelPos6";
            this.panelPos6.Size = new System.Drawing.Size(298, 57);
            this.panelPos6.TabIndex = 120;
            // 
            // TotalMoney
            // 
            this.TotalMoney.AutoSize = true;
            this.TotalMoney.Font = new System.Drawing.Font("宋体", 24F);
            this.TotalMoney.ForeColor = System.Drawing.Color.FromArgb(232, 126, 1);
            this.TotalMoney.Location = new System.Drawing.Point(81, 29);
            this.TotalMoney.Name = "TotalMoney";
            this.TotalMoney.Size = new System.Drawing.Size(79, 33);
            this.TotalMoney.TabIndex = 121;
            this.TotalMoney.Text = "0.00";
            this.TotalMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BillCode
            // 
            this.BillCode.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.BillCode.AutoSize = true;
            this.BillCode.Font = new System.Drawing.Font("宋体", 12F);
            this.BillCode.ForeColor = System.Drawing.Color.Black;
            this.BillCode.Location = new System.Drawing.Point(87, 12);
            this.BillCode.Name = "BillCode";
            this.BillCode.Size = new System.Drawing.Size(72, 16);
            this.BillCode.TabIndex = 123;
            this.BillCode.Text = "billcode";
            this.BillCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPos5
            // 
            this.labelPos5.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.labelPos5.AutoSize = true;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 16F);
            this.labelPos5.ForeColor = System.Drawing.Color.Black;
            this.labelPos5.Location = new System.Drawing.Point(6, 8);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(98, 22);
            this.labelPos5.TabIndex = 122;
            this.labelPos5.Text = "交易号：";
            this.labelPos5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Font = new System.Drawing.Font("宋体", 16F);
            this.labelPos8.ForeColor = System.Drawing.Color.Black;
            this.labelPos8.Location = new System.Drawing.Point(6, 35);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(98, 22);
            this.labelPos8.TabIndex = 120;
            this.labelPos8.Text = "合  计：";
            this.labelPos8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.dgvMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.dgvMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMain.BackgroundColor = System.Drawing.Color.FromArgb(230, 237, 240);
            this.dgvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMain.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvMain.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvMain.ColumnHeadersHeight = 60;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pid,
            this.ifserial,
            this.tax,
            this.oldqty,
            this.rowIndex,
            this.formatfullname,
            this.formatqty,
            this.total,
            this.fullname,
            this.qty,
            this.price,
            this.retailprice,
            this.itemname,
            this.discount,
            this.serial,
            this.oldserial,
            this.producedate,
            this.validdate,
            this.goodsnumber,
            this.standard,
            this.type,
            this.unitname,
            this.retailtotal,
            this.unitid,
            this.unitrate,
            this.state,
            this.itemid,
            this.iscombined,
            this.id,
            this.barcode,
            this.isgift,
            this.showgift,
            this.iscombinationproduct,
            this.ifusegoodsnum,
            this.billcomment,
            this.usercode,
            this.promotype,
            this.showpromoname,
            this.name,
            this.saleeid,
            this.saleefullname,
            this.saleeusercode,
            this.goodscostprice,
            this.skippromoid,
            this.isservice,
            this.couponcode,
            this.pricesource});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMain.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvMain.EnableHeadersVisualStyles = false;
            this.dgvMain.IsSumColumns = true;
            this.dgvMain.Location = new System.Drawing.Point(0, 0);
            this.dgvMain.Margin = new Padding(0, 0, 100, 0);
            this.dgvMain.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMain.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMain.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvMain.RowTemplate.Height = 68;
            this.dgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.Size = new System.Drawing.Size(1009, 451);
            this.dgvMain.SumColumnName = "total";
            this.dgvMain.SumControlName = null;
            this.dgvMain.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvMain.SummaryColumnsList")));
            this.dgvMain.TabIndex = 31;
            this.dgvMain.SummaryValueChanged += new SummaryValueHander(this.dgvMain_SummaryValueChanged);
            this.dgvMain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellDoubleClick);
            this.dgvMain.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnNumberFormatting);
            this.dgvMain.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DgvMainCellPainting);
            this.dgvMain.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDgvMain_CellValueChanged);
            this.dgvMain.CurrentCellChanged += new System.EventHandler(this.dgvMain_CurrentCellChanged);
            this.dgvMain.Sorted += new System.EventHandler(this.dgvMain_Sorted);
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // ifserial
            // 
            this.ifserial.DataPropertyName = "ifserial";
            this.ifserial.HeaderText = "序列号";
            this.ifserial.Name = "ifserial";
            this.ifserial.ReadOnly = true;
            this.ifserial.Visible = false;
            // 
            // tax
            // 
            this.tax.DataPropertyName = "tax";
            this.tax.HeaderText = "tax";
            this.tax.Name = "tax";
            this.tax.ReadOnly = true;
            this.tax.Visible = false;
            // 
            // oldqty
            // 
            this.oldqty.DataPropertyName = "oldqty";
            this.oldqty.HeaderText = "oldqty";
            this.oldqty.Name = "oldqty";
            this.oldqty.ReadOnly = true;
            this.oldqty.Visible = false;
            // 
            // rowIndex
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.rowIndex.DefaultCellStyle = dataGridViewCellStyle9;
            this.rowIndex.FillWeight = 30.09069F;
            this.rowIndex.HeaderText = "";
            this.rowIndex.Name = "rowIndex";
            this.rowIndex.ReadOnly = true;
            this.rowIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // formatfullname
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.formatfullname.DefaultCellStyle = dataGridViewCellStyle10;
            this.formatfullname.FillWeight = 94.58931F;
            this.formatfullname.HeaderText = "";
            this.formatfullname.Name = "formatfullname";
            this.formatfullname.ReadOnly = true;
            // 
            // formatqty
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.formatqty.DefaultCellStyle = dataGridViewCellStyle11;
            this.formatqty.FillWeight = 94.58931F;
            this.formatqty.HeaderText = "";
            this.formatqty.Name = "formatqty";
            this.formatqty.ReadOnly = true;
            // 
            // total
            // 
            this.total.DataPropertyName = "total";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.total.DefaultCellStyle = dataGridViewCellStyle12;
            this.total.FillWeight = 72.76099F;
            this.total.HeaderText = "";
            this.total.Name = "total";
            this.total.ReadOnly = true;
            // 
            // fullname
            // 
            this.fullname.DataPropertyName = "fullname";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.fullname.DefaultCellStyle = dataGridViewCellStyle13;
            this.fullname.FillWeight = 170F;
            this.fullname.HeaderText = "商品名称";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            this.fullname.Visible = false;
            // 
            // qty
            // 
            this.qty.DataPropertyName = "qty";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.qty.DefaultCellStyle = dataGridViewCellStyle14;
            this.qty.FillWeight = 70F;
            this.qty.HeaderText = "数量";
            this.qty.Name = "qty";
            this.qty.ReadOnly = true;
            this.qty.Visible = false;
            // 
            // price
            // 
            this.price.DataPropertyName = "price";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.price.DefaultCellStyle = dataGridViewCellStyle15;
            this.price.FillWeight = 80F;
            this.price.HeaderText = "价格";
            this.price.Name = "price";
            this.price.ReadOnly = true;
            this.price.Visible = false;
            // 
            // retailprice
            // 
            this.retailprice.DataPropertyName = "retailprice";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.retailprice.DefaultCellStyle = dataGridViewCellStyle16;
            this.retailprice.FillWeight = 58.20879F;
            this.retailprice.HeaderText = "原价";
            this.retailprice.Name = "retailprice";
            this.retailprice.ReadOnly = true;
            // 
            // itemname
            // 
            this.itemname.DataPropertyName = "itemname";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.itemname.DefaultCellStyle = dataGridViewCellStyle17;
            this.itemname.FillWeight = 72.76099F;
            this.itemname.HeaderText = "自由项";
            this.itemname.Name = "itemname";
            this.itemname.ReadOnly = true;
            // 
            // discount
            // 
            this.discount.DataPropertyName = "discount";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.discount.DefaultCellStyle = dataGridViewCellStyle18;
            this.discount.FillWeight = 58.20879F;
            this.discount.HeaderText = "折扣";
            this.discount.MinimumWidth = 6;
            this.discount.Name = "discount";
            this.discount.ReadOnly = true;
            // 
            // serial
            // 
            this.serial.DataPropertyName = "serial";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.serial.DefaultCellStyle = dataGridViewCellStyle19;
            this.serial.FillWeight = 72.76099F;
            this.serial.HeaderText = "序列号";
            this.serial.Name = "serial";
            this.serial.ReadOnly = true;
            this.serial.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // oldserial
            // 
            this.oldserial.DataPropertyName = "serial";
            this.oldserial.HeaderText = "原单序列号";
            this.oldserial.Name = "oldserial";
            this.oldserial.ReadOnly = true;
            this.oldserial.Visible = false;
            // 
            // producedate
            // 
            this.producedate.DataPropertyName = "producedate";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.producedate.DefaultCellStyle = dataGridViewCellStyle20;
            this.producedate.FillWeight = 87.31322F;
            this.producedate.HeaderText = "生产日期";
            this.producedate.Name = "producedate";
            this.producedate.ReadOnly = true;
            // 
            // validdate
            // 
            this.validdate.DataPropertyName = "validdate";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.validdate.DefaultCellStyle = dataGridViewCellStyle21;
            this.validdate.FillWeight = 72.76099F;
            this.validdate.HeaderText = "有效期";
            this.validdate.Name = "validdate";
            this.validdate.ReadOnly = true;
            // 
            // goodsnumber
            // 
            this.goodsnumber.DataPropertyName = "goodsnumber";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.goodsnumber.DefaultCellStyle = dataGridViewCellStyle22;
            this.goodsnumber.FillWeight = 58.20879F;
            this.goodsnumber.HeaderText = "批号";
            this.goodsnumber.Name = "goodsnumber";
            this.goodsnumber.ReadOnly = true;
            // 
            // standard
            // 
            this.standard.DataPropertyName = "standard";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.standard.DefaultCellStyle = dataGridViewCellStyle23;
            this.standard.FillWeight = 58.20879F;
            this.standard.HeaderText = "规格";
            this.standard.Name = "standard";
            this.standard.ReadOnly = true;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("黑体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
            this.type.DefaultCellStyle = dataGridViewCellStyle24;
            this.type.FillWeight = 102.0591F;
            this.type.HeaderText = "型号";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            // 
            // unitname
            // 
            this.unitname.DataPropertyName = "unitname";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.unitname.DefaultCellStyle = dataGridViewCellStyle25;
            this.unitname.FillWeight = 70F;
            this.unitname.HeaderText = "单位";
            this.unitname.Name = "unitname";
            this.unitname.ReadOnly = true;
            this.unitname.Visible = false;
            // 
            // retailtotal
            // 
            this.retailtotal.DataPropertyName = "retailtotal";
            this.retailtotal.HeaderText = "retailtotal";
            this.retailtotal.Name = "retailtotal";
            this.retailtotal.ReadOnly = true;
            this.retailtotal.Visible = false;
            // 
            // unitid
            // 
            this.unitid.DataPropertyName = "unitid";
            this.unitid.HeaderText = "unitid";
            this.unitid.Name = "unitid";
            this.unitid.ReadOnly = true;
            this.unitid.Visible = false;
            // 
            // unitrate
            // 
            this.unitrate.DataPropertyName = "unitrate";
            this.unitrate.HeaderText = "unitrate";
            this.unitrate.Name = "unitrate";
            this.unitrate.ReadOnly = true;
            this.unitrate.Visible = false;
            // 
            // state
            // 
            this.state.DataPropertyName = "state";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.state.DefaultCellStyle = dataGridViewCellStyle3;
            this.state.HeaderText = "状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            this.state.Visible = false;
            // 
            // itemid
            // 
            this.itemid.DataPropertyName = "itemid";
            this.itemid.HeaderText = "itemid";
            this.itemid.Name = "itemid";
            this.itemid.ReadOnly = true;
            this.itemid.Visible = false;
            // 
            // iscombined
            // 
            this.iscombined.DataPropertyName = "iscombined";
            this.iscombined.HeaderText = "iscombined";
            this.iscombined.Name = "iscombined";
            this.iscombined.ReadOnly = true;
            this.iscombined.Visible = false;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // barcode
            // 
            this.barcode.DataPropertyName = "barcode";
            this.barcode.HeaderText = "条码";
            this.barcode.Name = "barcode";
            this.barcode.ReadOnly = true;
            // 
            // isgift
            // 
            this.isgift.DataPropertyName = "isgift";
            this.isgift.HeaderText = "isgift";
            this.isgift.Name = "isgift";
            this.isgift.ReadOnly = true;
            this.isgift.Visible = false;
            // 
            // showgift
            // 
            this.showgift.HeaderText = "赠品";
            this.showgift.Name = "showgift";
            this.showgift.ReadOnly = true;
            // 
            // iscombinationproduct
            // 
            this.iscombinationproduct.DataPropertyName = "iscombinationproduct";
            this.iscombinationproduct.HeaderText = "iscombinationproduct";
            this.iscombinationproduct.Name = "iscombinationproduct";
            this.iscombinationproduct.ReadOnly = true;
            this.iscombinationproduct.Visible = false;
            // 
            // ifusegoodsnum
            // 
            this.ifusegoodsnum.DataPropertyName = "ifusegoodsnum";
            this.ifusegoodsnum.HeaderText = "ifusegoodsnum";
            this.ifusegoodsnum.Name = "ifusegoodsnum";
            this.ifusegoodsnum.ReadOnly = true;
            this.ifusegoodsnum.Visible = false;
            // 
            // billcomment
            // 
            this.billcomment.DataPropertyName = "billcomment";
            this.billcomment.HeaderText = "备注";
            this.billcomment.Name = "billcomment";
            this.billcomment.ReadOnly = true;
            this.billcomment.Visible = false;
            // 
            // usercode
            // 
            this.usercode.DataPropertyName = "usercode";
            this.usercode.HeaderText = "商品编号";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            this.usercode.Visible = false;
            // 
            // promotype
            // 
            this.promotype.DataPropertyName = "promotype";
            this.promotype.HeaderText = "促销标志";
            this.promotype.Name = "promotype";
            this.promotype.ReadOnly = true;
            this.promotype.Visible = false;
            // 
            // showpromoname
            // 
            this.showpromoname.HeaderText = "促销名称";
            this.showpromoname.Name = "showpromoname";
            this.showpromoname.ReadOnly = true;
            // 
            // name
            // 
            this.name.DataPropertyName = "name";
            this.name.HeaderText = "商品简名";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.Visible = false;
            // 
            // saleeid
            // 
            this.saleeid.DataPropertyName = "saleeid";
            this.saleeid.HeaderText = "saleetypeid";
            this.saleeid.Name = "saleeid";
            this.saleeid.ReadOnly = true;
            this.saleeid.Visible = false;
            // 
            // saleefullname
            // 
            this.saleefullname.DataPropertyName = "saleefullname";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.saleefullname.DefaultCellStyle = dataGridViewCellStyle8;
            this.saleefullname.FillWeight = 72.76099F;
            this.saleefullname.HeaderText = "业务员";
            this.saleefullname.Name = "saleefullname";
            this.saleefullname.ReadOnly = true;
            // 
            // saleeusercode
            // 
            this.saleeusercode.DataPropertyName = "saleeusercode";
            this.saleeusercode.HeaderText = "业务员编号";
            this.saleeusercode.Name = "saleeusercode";
            this.saleeusercode.ReadOnly = true;
            this.saleeusercode.Visible = false;
            // 
            // goodscostprice
            // 
            this.goodscostprice.DataPropertyName = "goodscostprice";
            this.goodscostprice.HeaderText = "手工指定成本价";
            this.goodscostprice.Name = "goodscostprice";
            this.goodscostprice.ReadOnly = true;
            this.goodscostprice.Visible = false;
            // 
            // skippromoid
            // 
            this.skippromoid.HeaderText = "skippromoid";
            this.skippromoid.Name = "skippromoid";
            this.skippromoid.ReadOnly = true;
            this.skippromoid.Visible = false;
            // 
            // isservice
            // 
            this.isservice.DataPropertyName = "isservice";
            this.isservice.HeaderText = "isservice";
            this.isservice.Name = "isservice";
            this.isservice.ReadOnly = true;
            this.isservice.Visible = false;
            // 
            // couponcode
            // 
            this.couponcode.DataPropertyName = "couponcode";
            this.couponcode.HeaderText = "优惠券编码";
            this.couponcode.Name = "couponcode";
            this.couponcode.ReadOnly = true;
            this.couponcode.Visible = false;
            // 
            // pricesource
            // 
            this.pricesource.HeaderText = "优惠券价格来源";
            this.pricesource.Name = "pricesource";
            this.pricesource.ReadOnly = true;
            this.pricesource.Visible = false;
            // 
            // PtypePanel
            // 
            this.PtypePanel.BorderColor = System.Drawing.Color.Empty;
            this.PtypePanel.BorderVisible = true;
            this.PtypePanel.Controls.Add(this.BtnHidePType);
            this.PtypePanel.Controls.Add(this.PtypeInfoControl);
            this.PtypePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.PtypePanel.Location = new System.Drawing.Point(246, 0);
            this.PtypePanel.Name = "PtypePanel";
            this.PtypePanel.Size = new System.Drawing.Size(760, 451);
            this.PtypePanel.TabIndex = 117;
            // 
            // BtnHidePType
            // 
            this.BtnHidePType.BackColor = System.Drawing.Color.Transparent;
            this.BtnHidePType.Image = ((System.Drawing.Image)(resources.GetObject("BtnHidePType.Image")));
            this.BtnHidePType.Location = new System.Drawing.Point(0, 130);
            this.BtnHidePType.Name = "BtnHidePType";
            this.BtnHidePType.Size = new System.Drawing.Size(35, 208);
            this.BtnHidePType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.BtnHidePType.TabIndex = 5;
            this.BtnHidePType.TabStop = false;
            this.BtnHidePType.Click += new System.EventHandler(this.BtnHidePType_Click);
            // 
            // PtypeInfoControl
            // 
            this.PtypeInfoControl.AllowDrop = true;
            this.PtypeInfoControl.BackColor = System.Drawing.Color.Transparent;
            this.PtypeInfoControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PtypeInfoControl.CategoryMoveSpeed = 30;
            this.PtypeInfoControl.Dock = DockStyle.Right;
            this.PtypeInfoControl.Location = new System.Drawing.Point(0, 0);
            this.PtypeInfoControl.Name = "PtypeInfoControl";
            this.PtypeInfoControl.PtypeCategorySource = null;
            this.PtypeInfoControl.PtypeCount = 50;
            this.PtypeInfoControl.Size = new System.Drawing.Size(760, 451);
            this.PtypeInfoControl.TabIndex = 4;
            // 
            // ShowPTypePanel
            // 
            this.ShowPTypePanel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Right)));
            this.ShowPTypePanel.BackColor = System.Drawing.Color.Transparent;
            this.ShowPTypePanel.BorderColor = System.Drawing.Color.Transparent;
            this.ShowPTypePanel.BorderVisible = true;
            this.ShowPTypePanel.Controls.Add(this.BtnShowPType);
            this.ShowPTypePanel.Location = new System.Drawing.Point(954, -6);
            this.ShowPTypePanel.Name = "ShowPTypePanel";
            this.ShowPTypePanel.Size = new System.Drawing.Size(49, 457);
            this.ShowPTypePanel.TabIndex = 6;
            // 
            // BtnShowPType
            // 
            this.BtnShowPType.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.BtnShowPType.BackColor = System.Drawing.Color.Transparent;
            this.BtnShowPType.Image = ((System.Drawing.Image)(resources.GetObject("BtnShowPType.Image")));
            this.BtnShowPType.Location = new System.Drawing.Point(0, 150);
            this.BtnShowPType.Name = "BtnShowPType";
            this.BtnShowPType.Size = new System.Drawing.Size(35, 190);
            this.BtnShowPType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.BtnShowPType.TabIndex = 130;
            this.BtnShowPType.TabStop = false;
            this.BtnShowPType.Click += new System.EventHandler(this.OnBtnShowPType_Click);
            // 
            // panelPos3
            // 
            this.panelPos3.BorderColor = System.Drawing.Color.Empty;
            this.panelPos3.BorderVisible = true;
            this.panelPos3.Controls.Add(this.TotalInMoney);
            this.panelPos3.Controls.Add(this.CashMoney);
            this.panelPos3.Controls.Add(this.labelPos17);
            this.panelPos3.Controls.Add(this.labelPos9);
            this.panelPos3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPos3.Location = new System.Drawing.Point(3, 460);
            this.panelPos3.Name = "panelPos3";
            this.panelPos3.Size = new System.Drawing.Size(250, 112);
            this.panelPos3.TabIndex = 1;
            // 
            // TotalInMoney
            // 
            this.TotalInMoney.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.TotalInMoney.AutoSize = true;
            this.TotalInMoney.BackColor = System.Drawing.Color.Transparent;
            this.TotalInMoney.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.TotalInMoney.ForeColor = System.Drawing.Color.FromArgb(232, 126, 1);
            this.TotalInMoney.Location = new System.Drawing.Point(100, 28);
            this.TotalInMoney.Name = "TotalInMoney";
            this.TotalInMoney.Size = new System.Drawing.Size(48, 22);
            this.TotalInMoney.TabIndex = 27;
            this.TotalInMoney.Text = "0.00";
            this.TotalInMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CashMoney
            // 
            this.CashMoney.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.CashMoney.AutoSize = true;
            this.CashMoney.BackColor = System.Drawing.Color.Transparent;
            this.CashMoney.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.CashMoney.ForeColor = System.Drawing.Color.FromArgb(105, 169, 241);
            this.CashMoney.Location = new System.Drawing.Point(100, 77);
            this.CashMoney.Name = "CashMoney";
            this.CashMoney.Size = new System.Drawing.Size(48, 22);
            this.CashMoney.TabIndex = 30;
            this.CashMoney.Text = "0.00";
            this.CashMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPos17
            // 
            this.labelPos17.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.labelPos17.AutoSize = true;
            this.labelPos17.BackColor = System.Drawing.Color.Transparent;
            this.labelPos17.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.labelPos17.ForeColor = System.Drawing.Color.Black;
            this.labelPos17.Location = new System.Drawing.Point(11, 20);
            this.labelPos17.Name = "labelPos17";
            this.labelPos17.Size = new System.Drawing.Size(107, 39);
            this.labelPos17.TabIndex = 28;
            this.labelPos17.Text = "应收：";
            this.labelPos17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos9
            // 
            this.labelPos9.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.labelPos9.AutoSize = true;
            this.labelPos9.BackColor = System.Drawing.Color.Transparent;
            this.labelPos9.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.labelPos9.ForeColor = System.Drawing.Color.Black;
            this.labelPos9.Location = new System.Drawing.Point(11, 68);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(107, 39);
            this.labelPos9.TabIndex = 29;
            this.labelPos9.Text = "已收：";
            this.labelPos9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelPos4
            // 
            this.panelPos4.BorderColor = System.Drawing.Color.Empty;
            this.panelPos4.BorderVisible = true;
            this.panelPos4.Controls.Add(this.lbmolingshow);
            this.panelPos4.Controls.Add(this.lblTotalQty);
            this.panelPos4.Controls.Add(this.labelPos15);
            this.panelPos4.Controls.Add(this.PreferenceMoney);
            this.panelPos4.Controls.Add(this.labelPos18);
            this.panelPos4.Controls.Add(this.lbMoling);
            this.panelPos4.Location = new System.Drawing.Point(3, 578);
            this.panelPos4.Name = "panelPos4";
            this.panelPos4.Size = new System.Drawing.Size(196, 55);
            this.panelPos4.TabIndex = 2;
            // 
            // lbmolingshow
            // 
            this.lbmolingshow.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbmolingshow.Location = new System.Drawing.Point(115, 35);
            this.lbmolingshow.Name = "lbmolingshow";
            this.lbmolingshow.Size = new System.Drawing.Size(110, 21);
            this.lbmolingshow.TabIndex = 28;
            this.lbmolingshow.Text = "0.00";
            this.lbmolingshow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbmolingshow.Visible = false;
            // 
            // lblTotalQty
            // 
            this.lblTotalQty.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblTotalQty.AutoSize = true;
            this.lblTotalQty.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalQty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalQty.ForeColor = System.Drawing.Color.Black;
            this.lblTotalQty.Location = new System.Drawing.Point(78, -1);
            this.lblTotalQty.Name = "lblTotalQty";
            this.lblTotalQty.Size = new System.Drawing.Size(41, 21);
            this.lblTotalQty.TabIndex = 23;
            this.lblTotalQty.Text = "0.00";
            this.lblTotalQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPos15
            // 
            this.labelPos15.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.labelPos15.AutoSize = true;
            this.labelPos15.BackColor = System.Drawing.Color.Transparent;
            this.labelPos15.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelPos15.ForeColor = System.Drawing.Color.Black;
            this.labelPos15.Location = new System.Drawing.Point(18, 16);
            this.labelPos15.Name = "labelPos15";
            this.labelPos15.Size = new System.Drawing.Size(58, 21);
            this.labelPos15.TabIndex = 26;
            this.labelPos15.Text = "优惠：";
            this.labelPos15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PreferenceMoney
            // 
            this.PreferenceMoney.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.PreferenceMoney.AutoSize = true;
            this.PreferenceMoney.BackColor = System.Drawing.Color.Transparent;
            this.PreferenceMoney.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.PreferenceMoney.ForeColor = System.Drawing.Color.Black;
            this.PreferenceMoney.Location = new System.Drawing.Point(78, 17);
            this.PreferenceMoney.Name = "PreferenceMoney";
            this.PreferenceMoney.Size = new System.Drawing.Size(41, 21);
            this.PreferenceMoney.TabIndex = 25;
            this.PreferenceMoney.Text = "0.00";
            this.PreferenceMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPos18
            // 
            this.labelPos18.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.labelPos18.AutoSize = true;
            this.labelPos18.BackColor = System.Drawing.Color.Transparent;
            this.labelPos18.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelPos18.ForeColor = System.Drawing.Color.Black;
            this.labelPos18.Location = new System.Drawing.Point(18, -2);
            this.labelPos18.Name = "labelPos18";
            this.labelPos18.Size = new System.Drawing.Size(58, 21);
            this.labelPos18.TabIndex = 24;
            this.labelPos18.Text = "数量：";
            this.labelPos18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMoling
            // 
            this.lbMoling.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbMoling.Location = new System.Drawing.Point(6, 33);
            this.lbMoling.Name = "lbMoling";
            this.lbMoling.Size = new System.Drawing.Size(110, 21);
            this.lbMoling.TabIndex = 27;
            this.lbMoling.Text = "原单抹零金额:";
            this.lbMoling.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbMoling.Visible = false;
            // 
            // FooterToolPanel
            // 
            this.FooterToolPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.FooterToolPanel.BorderColor = System.Drawing.Color.Empty;
            this.FooterToolPanel.BorderVisible = true;
            this.FooterToolPanel.Controls.Add(this.ToolInMoney);
            this.FooterToolPanel.Controls.Add(this.ToolOutMoney);
            this.FooterToolPanel.Controls.Add(this.InputPanel);
            this.FooterToolPanel.Controls.Add(this.ToolMore);
            this.FooterToolPanel.Controls.Add(this.ToolCancel);
            this.FooterToolPanel.Controls.Add(this.ToolUpdateP);
            this.FooterToolPanel.Controls.Add(this.ToolSerial);
            this.FooterToolPanel.Controls.Add(this.ToolGetWeight);
            this.FooterToolPanel.Controls.Add(this.ToolBack);
            this.FooterToolPanel.Controls.Add(this.ToolUserCodeInput);
            this.FooterToolPanel.Controls.Add(this.ToolOpenMoneyBox);
            this.FooterToolPanel.Controls.Add(this.ToolSalesman);
            this.FooterToolPanel.Controls.Add(this.ToolPromo);
            this.FooterToolPanel.Controls.Add(this.ToolBalance);
            this.FooterToolPanel.Controls.Add(this.ToolModifyPrice);
            this.FooterToolPanel.Controls.Add(this.ToolSingleMinusTotal);
            this.FooterToolPanel.Controls.Add(this.ToolMinusTotal);
            this.FooterToolPanel.Controls.Add(this.ToolSum);
            this.FooterToolPanel.Controls.Add(this.ToolDelete);
            this.FooterToolPanel.Controls.Add(this.ToolModifyQty);
            this.FooterToolPanel.Controls.Add(this.ToolHang);
            this.FooterToolPanel.Controls.Add(this.ToolVipInput);
            this.FooterToolPanel.Controls.Add(this.ToolPTypeQuery);
            this.FooterToolPanel.Location = new System.Drawing.Point(259, 460);
            this.FooterToolPanel.Name = "FooterToolPanel";
            this.BodyLayoutPanel.SetRowSpan(this.FooterToolPanel, 2);
            this.FooterToolPanel.Size = new System.Drawing.Size(750, 174);
            this.FooterToolPanel.TabIndex = 3;
            // 
            // ToolInMoney
            // 
            this.ToolInMoney.BackColor = System.Drawing.Color.Transparent;
            this.ToolInMoney.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolInMoney.BackgroundImage")));
            this.ToolInMoney.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolInMoney.FlatAppearance.BorderSize = 0;
            this.ToolInMoney.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolInMoney.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolInMoney.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolInMoney.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolInMoney.ForeColor = System.Drawing.Color.White;
            this.ToolInMoney.Location = new System.Drawing.Point(486, 117);
            this.ToolInMoney.Name = "ToolInMoney";
            this.ToolInMoney.Size = new System.Drawing.Size(69, 54);
            this.ToolInMoney.TabIndex = 136;
            this.ToolInMoney.Text = "入款";
            this.ToolInMoney.UseVisualStyleBackColor = false;
            // 
            // ToolOutMoney
            // 
            this.ToolOutMoney.BackColor = System.Drawing.Color.Transparent;
            this.ToolOutMoney.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolOutMoney.BackgroundImage")));
            this.ToolOutMoney.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolOutMoney.FlatAppearance.BorderSize = 0;
            this.ToolOutMoney.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolOutMoney.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolOutMoney.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolOutMoney.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolOutMoney.ForeColor = System.Drawing.Color.White;
            this.ToolOutMoney.Location = new System.Drawing.Point(555, 117);
            this.ToolOutMoney.Name = "ToolOutMoney";
            this.ToolOutMoney.Size = new System.Drawing.Size(69, 54);
            this.ToolOutMoney.TabIndex = 135;
            this.ToolOutMoney.Text = "出款";
            this.ToolOutMoney.UseVisualStyleBackColor = false;
            // 
            // InputPanel
            // 
            this.InputPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InputPanel.Controls.Add(this.txbInput);
            this.InputPanel.Controls.Add(this.ToolKeyBoard);
            this.InputPanel.Controls.Add(this.lbl_text);
            this.InputPanel.Location = new System.Drawing.Point(-3, 0);
            this.InputPanel.Margin = new Padding(0);
            this.InputPanel.Name = "InputPanel";
            this.InputPanel.Size = new System.Drawing.Size(695, 51);
            this.InputPanel.TabIndex = 134;
            // 
            // txbInput
            // 
            this.txbInput.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.txbInput.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txbInput.BorderColor = System.Drawing.Color.Transparent;
            this.txbInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbInput.BorderWeight = -1F;
            this.txbInput.Font = new System.Drawing.Font("宋体", 20F);
            this.txbInput.Location = new System.Drawing.Point(144, 12);
            this.txbInput.Name = "txbInput";
            this.txbInput.Size = new System.Drawing.Size(497, 31);
            this.txbInput.TabIndex = 35;
            this.txbInput.WaterMarkText = null;
            this.txbInput.WaterMarkTextColor = System.Drawing.SystemColors.ActiveCaptionText;
            // 
            // ToolKeyBoard
            // 
            this.ToolKeyBoard.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.ToolKeyBoard.BackColor = System.Drawing.Color.Transparent;
            this.ToolKeyBoard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolKeyBoard.BackgroundImage")));
            this.ToolKeyBoard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolKeyBoard.Location = new System.Drawing.Point(649, 14);
            this.ToolKeyBoard.Name = "ToolKeyBoard";
            this.ToolKeyBoard.Size = new System.Drawing.Size(36, 22);
            this.ToolKeyBoard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ToolKeyBoard.TabIndex = 37;
            this.ToolKeyBoard.TabStop = false;
            this.ToolKeyBoard.Click += new System.EventHandler(this.ToolKeyBoard_Click);
            // 
            // lbl_text
            // 
            this.lbl_text.BackColor = System.Drawing.Color.Transparent;
            this.lbl_text.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_text.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_text.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lbl_text.ForeColor = System.Drawing.Color.Black;
            this.lbl_text.Location = new System.Drawing.Point(0, 0);
            this.lbl_text.Name = "lbl_text";
            this.lbl_text.Size = new System.Drawing.Size(161, 49);
            this.lbl_text.TabIndex = 36;
            this.lbl_text.Text = "商品编码：";
            this.lbl_text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolMore
            // 
            this.ToolMore.BackColor = System.Drawing.Color.Transparent;
            this.ToolMore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolMore.BackgroundImage")));
            this.ToolMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolMore.FlatAppearance.BorderSize = 0;
            this.ToolMore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolMore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolMore.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolMore.ForeColor = System.Drawing.Color.White;
            this.ToolMore.Location = new System.Drawing.Point(693, 3);
            this.ToolMore.Name = "ToolMore";
            this.ToolMore.Size = new System.Drawing.Size(60, 48);
            this.ToolMore.TabIndex = 132;
            this.ToolMore.Text = "更多";
            this.ToolMore.UseVisualStyleBackColor = false;
            this.ToolMore.Click += new System.EventHandler(this.ToolMore_Click);
            // 
            // ToolCancel
            // 
            this.ToolCancel.BackColor = System.Drawing.Color.Transparent;
            this.ToolCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolCancel.BackgroundImage")));
            this.ToolCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolCancel.FlatAppearance.BorderSize = 0;
            this.ToolCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolCancel.ForeColor = System.Drawing.Color.White;
            this.ToolCancel.Location = new System.Drawing.Point(624, 117);
            this.ToolCancel.Name = "ToolCancel";
            this.ToolCancel.Size = new System.Drawing.Size(69, 54);
            this.ToolCancel.TabIndex = 130;
            this.ToolCancel.Text = "返回";
            this.ToolCancel.UseVisualStyleBackColor = false;
            // 
            // ToolUpdateP
            // 
            this.ToolUpdateP.BackColor = System.Drawing.Color.Transparent;
            this.ToolUpdateP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolUpdateP.BackgroundImage")));
            this.ToolUpdateP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolUpdateP.FlatAppearance.BorderSize = 0;
            this.ToolUpdateP.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolUpdateP.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolUpdateP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolUpdateP.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolUpdateP.ForeColor = System.Drawing.Color.White;
            this.ToolUpdateP.Location = new System.Drawing.Point(279, 117);
            this.ToolUpdateP.Name = "ToolUpdateP";
            this.ToolUpdateP.Size = new System.Drawing.Size(69, 54);
            this.ToolUpdateP.TabIndex = 129;
            this.ToolUpdateP.Text = "更正";
            this.ToolUpdateP.UseVisualStyleBackColor = false;
            // 
            // ToolSerial
            // 
            this.ToolSerial.BackColor = System.Drawing.Color.Transparent;
            this.ToolSerial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolSerial.BackgroundImage")));
            this.ToolSerial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolSerial.FlatAppearance.BorderSize = 0;
            this.ToolSerial.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolSerial.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolSerial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolSerial.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolSerial.ForeColor = System.Drawing.Color.White;
            this.ToolSerial.Location = new System.Drawing.Point(348, 117);
            this.ToolSerial.Name = "ToolSerial";
            this.ToolSerial.Size = new System.Drawing.Size(69, 54);
            this.ToolSerial.TabIndex = 127;
            this.ToolSerial.Text = "序列号";
            this.ToolSerial.UseVisualStyleBackColor = false;
            // 
            // ToolGetWeight
            // 
            this.ToolGetWeight.BackColor = System.Drawing.Color.Transparent;
            this.ToolGetWeight.BackgroundImage = Resources.button_footertool;
            this.ToolGetWeight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolGetWeight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(175, 181, 176);
            this.ToolGetWeight.FlatAppearance.BorderSize = 0;
            this.ToolGetWeight.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolGetWeight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolGetWeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolGetWeight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolGetWeight.ForeColor = System.Drawing.Color.White;
            this.ToolGetWeight.Location = new System.Drawing.Point(417, 117);
            this.ToolGetWeight.Margin = new System.Windows.Forms.Padding(1);
            this.ToolGetWeight.Name = "ToolGetWeight";
            this.ToolGetWeight.Size = new System.Drawing.Size(69, 54);
            this.ToolGetWeight.TabIndex = 135;
            this.ToolGetWeight.Text = "取重";
            this.ToolGetWeight.UseVisualStyleBackColor = false;
            // 
            // ToolBack
            // 
            this.ToolBack.BackColor = System.Drawing.Color.Transparent;
            this.ToolBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBack.BackgroundImage")));
            this.ToolBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolBack.FlatAppearance.BorderSize = 0;
            this.ToolBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolBack.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolBack.ForeColor = System.Drawing.Color.White;
            this.ToolBack.Location = new System.Drawing.Point(624, 57);
            this.ToolBack.Name = "ToolBack";
            this.ToolBack.Size = new System.Drawing.Size(69, 54);
            this.ToolBack.TabIndex = 126;
            this.ToolBack.Text = "退货";
            this.ToolBack.UseVisualStyleBackColor = false;
            // 
            // ToolUserCodeInput
            // 
            this.ToolUserCodeInput.BackColor = System.Drawing.Color.Transparent;
            this.ToolUserCodeInput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolUserCodeInput.BackgroundImage")));
            this.ToolUserCodeInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolUserCodeInput.FlatAppearance.BorderSize = 0;
            this.ToolUserCodeInput.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolUserCodeInput.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolUserCodeInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolUserCodeInput.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolUserCodeInput.ForeColor = System.Drawing.Color.White;
            this.ToolUserCodeInput.Location = new System.Drawing.Point(210, 117);
            this.ToolUserCodeInput.Name = "ToolUserCodeInput";
            this.ToolUserCodeInput.Size = new System.Drawing.Size(69, 54);
            this.ToolUserCodeInput.TabIndex = 125;
            this.ToolUserCodeInput.Text = "编码条码";
            this.ToolUserCodeInput.UseVisualStyleBackColor = false;
            // 
            // ToolOpenMoneyBox
            // 
            this.ToolOpenMoneyBox.BackColor = System.Drawing.Color.Transparent;
            this.ToolOpenMoneyBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolOpenMoneyBox.BackgroundImage")));
            this.ToolOpenMoneyBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolOpenMoneyBox.FlatAppearance.BorderSize = 0;
            this.ToolOpenMoneyBox.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolOpenMoneyBox.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolOpenMoneyBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolOpenMoneyBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolOpenMoneyBox.ForeColor = System.Drawing.Color.White;
            this.ToolOpenMoneyBox.Location = new System.Drawing.Point(141, 117);
            this.ToolOpenMoneyBox.Name = "ToolOpenMoneyBox";
            this.ToolOpenMoneyBox.Size = new System.Drawing.Size(69, 54);
            this.ToolOpenMoneyBox.TabIndex = 124;
            this.ToolOpenMoneyBox.Text = "开钱箱";
            this.ToolOpenMoneyBox.UseVisualStyleBackColor = false;
            // 
            // ToolSalesman
            // 
            this.ToolSalesman.BackColor = System.Drawing.Color.Transparent;
            this.ToolSalesman.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolSalesman.BackgroundImage")));
            this.ToolSalesman.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolSalesman.FlatAppearance.BorderSize = 0;
            this.ToolSalesman.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolSalesman.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolSalesman.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolSalesman.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolSalesman.ForeColor = System.Drawing.Color.White;
            this.ToolSalesman.Location = new System.Drawing.Point(72, 117);
            this.ToolSalesman.Name = "ToolSalesman";
            this.ToolSalesman.Size = new System.Drawing.Size(70, 54);
            this.ToolSalesman.TabIndex = 123;
            this.ToolSalesman.Text = "业务员";
            this.ToolSalesman.UseVisualStyleBackColor = false;
            // 
            // ToolPromo
            // 
            this.ToolPromo.BackColor = System.Drawing.Color.Transparent;
            this.ToolPromo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolPromo.BackgroundImage")));
            this.ToolPromo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolPromo.FlatAppearance.BorderSize = 0;
            this.ToolPromo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolPromo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolPromo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolPromo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolPromo.ForeColor = System.Drawing.Color.White;
            this.ToolPromo.Location = new System.Drawing.Point(3, 117);
            this.ToolPromo.Name = "ToolPromo";
            this.ToolPromo.Size = new System.Drawing.Size(69, 54);
            this.ToolPromo.TabIndex = 122;
            this.ToolPromo.Text = "促销";
            this.ToolPromo.UseVisualStyleBackColor = false;
            // 
            // ToolBalance
            // 
            this.ToolBalance.BackColor = System.Drawing.Color.Transparent;
            this.ToolBalance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBalance.BackgroundImage")));
            this.ToolBalance.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolBalance.FlatAppearance.BorderSize = 0;
            this.ToolBalance.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolBalance.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolBalance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolBalance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolBalance.ForeColor = System.Drawing.Color.White;
            this.ToolBalance.Location = new System.Drawing.Point(693, 57);
            this.ToolBalance.Name = "ToolBalance";
            this.ToolBalance.Size = new System.Drawing.Size(60, 114);
            this.ToolBalance.TabIndex = 121;
            this.ToolBalance.Text = "结算";
            this.ToolBalance.UseVisualStyleBackColor = false;
            // 
            // ToolModifyPrice
            // 
            this.ToolModifyPrice.BackColor = System.Drawing.Color.Transparent;
            this.ToolModifyPrice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolModifyPrice.BackgroundImage")));
            this.ToolModifyPrice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolModifyPrice.FlatAppearance.BorderSize = 0;
            this.ToolModifyPrice.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolModifyPrice.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolModifyPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolModifyPrice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolModifyPrice.ForeColor = System.Drawing.Color.White;
            this.ToolModifyPrice.Location = new System.Drawing.Point(555, 57);
            this.ToolModifyPrice.Name = "ToolModifyPrice";
            this.ToolModifyPrice.Size = new System.Drawing.Size(69, 54);
            this.ToolModifyPrice.TabIndex = 120;
            this.ToolModifyPrice.Text = "改价";
            this.ToolModifyPrice.UseVisualStyleBackColor = false;
            // 
            // ToolSingleMinusTotal
            // 
            this.ToolSingleMinusTotal.BackColor = System.Drawing.Color.Transparent;
            this.ToolSingleMinusTotal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolSingleMinusTotal.BackgroundImage")));
            this.ToolSingleMinusTotal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolSingleMinusTotal.FlatAppearance.BorderSize = 0;
            this.ToolSingleMinusTotal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolSingleMinusTotal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolSingleMinusTotal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolSingleMinusTotal.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolSingleMinusTotal.ForeColor = System.Drawing.Color.White;
            this.ToolSingleMinusTotal.Location = new System.Drawing.Point(486, 57);
            this.ToolSingleMinusTotal.Name = "ToolSingleMinusTotal";
            this.ToolSingleMinusTotal.Size = new System.Drawing.Size(69, 54);
            this.ToolSingleMinusTotal.TabIndex = 119;
            this.ToolSingleMinusTotal.Text = "单项折扣";
            this.ToolSingleMinusTotal.UseVisualStyleBackColor = false;
            // 
            // ToolMinusTotal
            // 
            this.ToolMinusTotal.BackColor = System.Drawing.Color.Transparent;
            this.ToolMinusTotal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolMinusTotal.BackgroundImage")));
            this.ToolMinusTotal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolMinusTotal.FlatAppearance.BorderSize = 0;
            this.ToolMinusTotal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolMinusTotal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolMinusTotal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolMinusTotal.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolMinusTotal.ForeColor = System.Drawing.Color.White;
            this.ToolMinusTotal.Location = new System.Drawing.Point(417, 57);
            this.ToolMinusTotal.Name = "ToolMinusTotal";
            this.ToolMinusTotal.Size = new System.Drawing.Size(69, 54);
            this.ToolMinusTotal.TabIndex = 118;
            this.ToolMinusTotal.Text = "整单折让";
            this.ToolMinusTotal.UseVisualStyleBackColor = false;
            // 
            // ToolSum
            // 
            this.ToolSum.BackColor = System.Drawing.Color.Transparent;
            this.ToolSum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolSum.BackgroundImage")));
            this.ToolSum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolSum.FlatAppearance.BorderSize = 0;
            this.ToolSum.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolSum.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolSum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolSum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolSum.ForeColor = System.Drawing.Color.White;
            this.ToolSum.Location = new System.Drawing.Point(348, 57);
            this.ToolSum.Name = "ToolSum";
            this.ToolSum.Size = new System.Drawing.Size(69, 54);
            this.ToolSum.TabIndex = 117;
            this.ToolSum.Text = "合计";
            this.ToolSum.UseVisualStyleBackColor = false;
            // 
            // ToolDelete
            // 
            this.ToolDelete.BackColor = System.Drawing.Color.Transparent;
            this.ToolDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolDelete.BackgroundImage")));
            this.ToolDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolDelete.FlatAppearance.BorderSize = 0;
            this.ToolDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolDelete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolDelete.ForeColor = System.Drawing.Color.White;
            this.ToolDelete.Location = new System.Drawing.Point(279, 57);
            this.ToolDelete.Name = "ToolDelete";
            this.ToolDelete.Size = new System.Drawing.Size(69, 54);
            this.ToolDelete.TabIndex = 116;
            this.ToolDelete.Text = "删除";
            this.ToolDelete.UseVisualStyleBackColor = false;
            // 
            // ToolModifyQty
            // 
            this.ToolModifyQty.BackColor = System.Drawing.Color.Transparent;
            this.ToolModifyQty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolModifyQty.BackgroundImage")));
            this.ToolModifyQty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolModifyQty.FlatAppearance.BorderSize = 0;
            this.ToolModifyQty.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolModifyQty.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolModifyQty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolModifyQty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolModifyQty.ForeColor = System.Drawing.Color.White;
            this.ToolModifyQty.Location = new System.Drawing.Point(210, 57);
            this.ToolModifyQty.Name = "ToolModifyQty";
            this.ToolModifyQty.Size = new System.Drawing.Size(69, 54);
            this.ToolModifyQty.TabIndex = 115;
            this.ToolModifyQty.Text = "数量";
            this.ToolModifyQty.UseVisualStyleBackColor = false;
            // 
            // ToolHang
            // 
            this.ToolHang.BackColor = System.Drawing.Color.Transparent;
            this.ToolHang.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolHang.BackgroundImage")));
            this.ToolHang.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolHang.FlatAppearance.BorderSize = 0;
            this.ToolHang.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolHang.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolHang.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolHang.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolHang.ForeColor = System.Drawing.Color.White;
            this.ToolHang.Location = new System.Drawing.Point(141, 57);
            this.ToolHang.Name = "ToolHang";
            this.ToolHang.Size = new System.Drawing.Size(69, 54);
            this.ToolHang.TabIndex = 114;
            this.ToolHang.Text = "挂单";
            this.ToolHang.UseVisualStyleBackColor = false;
            // 
            // ToolVipInput
            // 
            this.ToolVipInput.BackColor = System.Drawing.Color.Transparent;
            this.ToolVipInput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolVipInput.BackgroundImage")));
            this.ToolVipInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolVipInput.FlatAppearance.BorderSize = 0;
            this.ToolVipInput.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolVipInput.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolVipInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolVipInput.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToolVipInput.ForeColor = System.Drawing.Color.White;
            this.ToolVipInput.Location = new System.Drawing.Point(72, 57);
            this.ToolVipInput.Name = "ToolVipInput";
            this.ToolVipInput.Size = new System.Drawing.Size(69, 54);
            this.ToolVipInput.TabIndex = 113;
            this.ToolVipInput.Text = "会员录入";
            this.ToolVipInput.UseVisualStyleBackColor = false;
            // 
            // ToolPTypeQuery
            // 
            this.ToolPTypeQuery.BackColor = System.Drawing.Color.Transparent;
            this.ToolPTypeQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolPTypeQuery.BackgroundImage")));
            this.ToolPTypeQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolPTypeQuery.FlatAppearance.BorderSize = 0;
            this.ToolPTypeQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ToolPTypeQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ToolPTypeQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToolPTypeQuery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.ToolPTypeQuery.ForeColor = System.Drawing.Color.White;
            this.ToolPTypeQuery.ImageKey = "(none)";
            this.ToolPTypeQuery.Location = new System.Drawing.Point(3, 57);
            this.ToolPTypeQuery.Name = "ToolPTypeQuery";
            this.ToolPTypeQuery.Size = new System.Drawing.Size(69, 54);
            this.ToolPTypeQuery.TabIndex = 112;
            this.ToolPTypeQuery.Text = "商品查询";
            this.ToolPTypeQuery.UseVisualStyleBackColor = false;
            // 
            // LockFormPanel
            // 
            this.LockFormPanel.BackColor = System.Drawing.Color.Transparent;
            this.LockFormPanel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.login;
            this.LockFormPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.LockFormPanel.BorderColor = System.Drawing.Color.Empty;
            this.LockFormPanel.BorderVisible = true;
            this.LockFormPanel.Controls.Add(this.panelPos1);
            this.LockFormPanel.Location = new System.Drawing.Point(81, 132);
            this.LockFormPanel.Name = "LockFormPanel";
            this.LockFormPanel.Size = new System.Drawing.Size(754, 368);
            this.LockFormPanel.TabIndex = 9;
            this.LockFormPanel.Visible = false;
            // 
            // panelPos1
            // 
            this.panelPos1.Anchor = AnchorStyles.None;
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.BorderColor = System.Drawing.Color.Empty;
            this.panelPos1.BorderVisible = true;
            this.panelPos1.Controls.Add(this.btnUnLock);
            this.panelPos1.Controls.Add(this.pictureBoxPos2);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.PassWord);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Location = new System.Drawing.Point(209, 88);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(437, 208);
            this.panelPos1.TabIndex = 0;
            // 
            // btnUnLock
            // 
            this.btnUnLock.BackColor = System.Drawing.Color.Transparent;
            this.btnUnLock.BackgroundImage = Resources.button1195db;
            this.btnUnLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUnLock.FlatAppearance.BorderSize = 0;
            this.btnUnLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUnLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUnLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnLock.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnLock.ForeColor = System.Drawing.Color.White;
            this.btnUnLock.Location = new System.Drawing.Point(89, 140);
            this.btnUnLock.MouseDownImg = Resources.button_0061b2;
            this.btnUnLock.MouseUpImg = Resources.button1195db;
            this.btnUnLock.Name = "btnUnLock";
            this.btnUnLock.Size = new System.Drawing.Size(252, 47);
            this.btnUnLock.TabIndex = 18;
            this.btnUnLock.Text = "解  锁\r\n";
            this.btnUnLock.UseVisualStyleBackColor = false;
            this.btnUnLock.Click += new System.EventHandler(this.btnUnLock_Click);
            // 
            // pictureBoxPos2
            // 
            this.pictureBoxPos2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pictureBoxPos2.Image = Resources._821_m;
            this.pictureBoxPos2.Location = new System.Drawing.Point(96, 11);
            this.pictureBoxPos2.Name = "pictureBoxPos2";
            this.pictureBoxPos2.Size = new System.Drawing.Size(245, 32);
            this.pictureBoxPos2.TabIndex = 17;
            this.pictureBoxPos2.TabStop = false;
            // 
            // labelPos2
            // 
            this.labelPos2.BackColor = System.Drawing.Color.White;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.ForeColor = System.Drawing.Color.White;
            this.labelPos2.Image = Resources.lock_bg;
            this.labelPos2.Location = new System.Drawing.Point(89, 85);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(41, 41);
            this.labelPos2.TabIndex = 16;
            // 
            // PassWord
            // 
            this.PassWord.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.PassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PassWord.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PassWord.Location = new System.Drawing.Point(130, 85);
            this.PassWord.MaxLength = 10;
            this.PassWord.Name = "PassWord";
            this.PassWord.PasswordChar = '*';
            this.PassWord.Size = new System.Drawing.Size(213, 41);
            this.PassWord.TabIndex = 13;
            this.PassWord.WaterMarkText = "";
            this.PassWord.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.PassWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PassWord_KeyDown);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.ForeColor = System.Drawing.Color.White;
            this.labelPos1.Location = new System.Drawing.Point(140, 57);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(125, 22);
            this.labelPos1.TabIndex = 11;
            this.labelPos1.Text = "系统已锁定";
            // 
            // buttonPos9
            // 
            this.buttonPos9.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.buttonPos9.AutoBackGroungIamge = false;
            this.buttonPos9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos9.BackgroundImage")));
            this.buttonPos9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos9.FlatAppearance.BorderSize = 0;
            this.buttonPos9.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPos9.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.buttonPos9.Location = new System.Drawing.Point(211, 49);
            this.buttonPos9.Margin = new System.Windows.Forms.Padding(1);
            this.buttonPos9.Name = "buttonPos9";
            this.buttonPos9.Size = new System.Drawing.Size(69, 46);
            this.buttonPos9.TabIndex = 10;
            this.buttonPos9.TabStop = false;
            this.buttonPos9.UseVisualStyleBackColor = true;
            // 
            // buttonPos4
            // 
            this.buttonPos4.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.buttonPos4.AutoBackGroungIamge = false;
            this.buttonPos4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos4.BackgroundImage")));
            this.buttonPos4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos4.FlatAppearance.BorderSize = 0;
            this.buttonPos4.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPos4.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.buttonPos4.Location = new System.Drawing.Point(71, 49);
            this.buttonPos4.Margin = new System.Windows.Forms.Padding(1);
            this.buttonPos4.Name = "buttonPos4";
            this.buttonPos4.Size = new System.Drawing.Size(68, 46);
            this.buttonPos4.TabIndex = 20;
            this.buttonPos4.UseVisualStyleBackColor = true;
            // 
            // timerGonggao
            // 
            this.timerGonggao.Enabled = true;
            this.timerGonggao.Interval = 30000;
            this.timerGonggao.Tick += new System.EventHandler(this.timerGonggao_Tick);
            // 
            // LblDateTime
            // 
            this.LblDateTime.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.LblDateTime.AutoResizeParent = false;
            this.LblDateTime.AutoSize = true;
            this.LblDateTime.BackColor = System.Drawing.Color.DarkGray;
            this.LblDateTime.Location = new System.Drawing.Point(572, 6);
            this.LblDateTime.Name = "LblDateTime";
            this.LblDateTime.Size = new System.Drawing.Size(71, 12);
            this.LblDateTime.TabIndex = 15;
            this.LblDateTime.Text = "posLabelEx1";
            // 
            // RetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.LblDateTime);
            this.Controls.Add(this.panelPos5);
            this.Controls.Add(this.tbPanelMain);
            this.Controls.Add(this.LockFormPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RetailForm";
            this.Text = "零售页面";
            this.Activated += new System.EventHandler(this.RetailForm_Activated);
            this.Load += new System.EventHandler(this.RetailForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RetailForm_KeyDown);
            this.cmTitleBarMenu.ResumeLayout(false);
            this.panelPos5.ResumeLayout(false);
            this.panelPos5.PerformLayout();
            this.tbPanelMain.ResumeLayout(false);
            this.tbPanelMain.PerformLayout();
            this.tbPannelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.tableLayoutPanelPos1.ResumeLayout(false);
            this.tableLayoutPanelPos1.PerformLayout();
            this.BodyLayoutPanel.ResumeLayout(false);
            this.BodyLayoutPanel.PerformLayout();
            this.panelPos7.ResumeLayout(false);
            this.panelPos7.PerformLayout();
            this.panelPos2.ResumeLayout(false);
            this.RightToolPanel.ResumeLayout(false);
            this.panelPos6.ResumeLayout(false);
            this.panelPos6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.PtypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BtnHidePType)).EndInit();
            this.ShowPTypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BtnShowPType)).EndInit();
            this.panelPos3.ResumeLayout(false);
            this.panelPos3.PerformLayout();
            this.panelPos4.ResumeLayout(false);
            this.panelPos4.PerformLayout();
            this.FooterToolPanel.ResumeLayout(false);
            this.InputPanel.ResumeLayout(false);
            this.InputPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolKeyBoard)).EndInit();
            this.LockFormPanel.ResumeLayout(false);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 声明变量    

        #region 单据表头显示

        private PanelPos panelPos1;
        private LabelPos labelPos1;
        private LabelPos labelPos17;
        private LabelPos labelPos16;
        private TouchScreenButton btnUnLock;
        private PictureBoxPos pictureBoxPos2;
        private LabelPos labelPos2;
        private TextBoxPos PassWord;
        internal LabelPos BillCode;
        internal LabelPos labelPos5;
        internal LabelPos labelPos8;
        internal LabelPos TotalMoney;
        private LabelPos labelPos9;
        internal LabelPos BeforeCent;
        internal LabelPos lblcZyeMoney;
        internal LabelPos VipCardBname;
        internal LabelPos lblstypecZyeMoney;
        private Button ToolUpdateP;
        private Button ToolOpenMoneyBox;
        internal LabelPos PreferenceMoney;
        private LabelPos labelPos15;
        internal LabelPos lblTotalQty;
        private LabelPos labelPos18;
        private Button ToolSalesman;
        private Button ToolMore;
        internal LabelPos lbMoling;
        internal LabelPos lbmolingshow;
        private Button ToolBack;
        private Button ToolUserCodeInput;
        private Button ToolCancel;
        private Label lbl_text;
        internal TextBoxPos txbInput;
        private PictureBoxPos ToolKeyBoard;
        internal LabelPos TotalInMoney;
        internal LabelPos CashMoney;
        internal LabelPos lblTip;
        private LabelPos labelPos3;
        internal LabelPos lblUpBillCode;
        private LabelPos labelPos7;
        internal LabelPos lblStatus;
        private Panel InputPanel;
        internal LabelPos LbTipStatus;
        private LabelPos labelPos14;
        private LabelPos labelPos6;
        private LabelPos labelPos4;
        private Button ToolSerial;
        private LabelPos labelPos13;
        private LabelPos lblPOSCode;
        private LabelPos lblCashier;
        internal LabelPos VipCardCode;
        internal LabelPos lblVipCardInfo;
        private LabelPos HangCount;
        internal LabelPos CouponNote;
        private LabelPos lblInputCodeType;
        private PosLabelEx LblDateTime;

        #endregion

        #region 商品类列表

        private PanelPos PtypePanel;
        private PtypeInfoControl PtypeInfoControl;

        #endregion

        #region 功能按钮

        private PanelPos panelPos2;
        private PanelPos panelPos3;
        private PanelPos panelPos4;
        private PanelPos FooterToolPanel;
        private PanelPos LockFormPanel;
        private Button ToolGetWeight;
        private Button ToolBalance;
        private Button ToolModifyPrice;
        private Button ToolSingleMinusTotal;
        private Button ToolMinusTotal;
        private Button ToolSum;
        private Button ToolDelete;
        private Button ToolModifyQty;
        private Button ToolHang;
        private Button ToolVipInput;
        private Button ToolPTypeQuery;
        private Button ToolPromo;
        private Button ToolInMoney;
        private Button ToolOutMoney;

        #endregion

        private ButtonPos buttonPos9;
        private ButtonPos buttonPos4;
        private TableLayoutPanelPos tbPanelMain;
        private TableLayoutPanelPos tbPannelTop;
        private TableLayoutPanelPos tableLayoutPanelPos1;
        private System.Windows.Forms.ContextMenuStrip cmTitleBarMenu;
        private System.Windows.Forms.ToolStripMenuItem item1;
        private System.Windows.Forms.ToolStripMenuItem item2;
        private PictureBoxPos BtnHidePType;
        private System.Windows.Forms.Timer timerGonggao;
        private TableLayoutPanelPos BodyLayoutPanel;
        private PanelPos panelPos7;
        private VKeyboard vKeyboard1;
        private PictureBoxPos logo;
        private PictureBoxPos BtnShowPType;
        private PanelPos panelPos5;
        private PanelPos ShowPTypePanel;
        
        #region Pos商品列表改为DataGridView
        internal DataGridViewPos dgvMain;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn ifserial;
        private DataGridViewTextBoxColumn tax;
        private DataGridViewTextBoxColumn oldqty;
        private DataGridViewTextBoxColumn rowIndex;
        private DataGridViewTextBoxColumn formatfullname;
        private DataGridViewTextBoxColumn formatqty;
        private DataGridViewTextBoxColumn total;
        private DataGridViewTextBoxColumn fullname;
        private DataGridViewTextBoxColumn qty;
        private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn retailprice;
        private DataGridViewTextBoxColumn itemname;
        private DataGridViewTextBoxColumn discount;
        private DataGridViewTextBoxColumn serial;
        private DataGridViewTextBoxColumn oldserial;
        private DataGridViewTextBoxColumn producedate;
        private DataGridViewTextBoxColumn validdate;
        private DataGridViewTextBoxColumn goodsnumber;
        private DataGridViewTextBoxColumn standard;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn unitname;
        private DataGridViewTextBoxColumn retailtotal;
        private DataGridViewTextBoxColumn unitid;
        private DataGridViewTextBoxColumn unitrate;
        private DataGridViewTextBoxColumn state;
        private DataGridViewTextBoxColumn itemid;
        private DataGridViewTextBoxColumn iscombined;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn barcode;
        private DataGridViewTextBoxColumn isgift;
        private DataGridViewTextBoxColumn showgift;
        private DataGridViewTextBoxColumn iscombinationproduct;
        private DataGridViewTextBoxColumn ifusegoodsnum;
        private DataGridViewTextBoxColumn billcomment;
        private DataGridViewTextBoxColumn usercode;
        private DataGridViewTextBoxColumn promotype;
        private DataGridViewTextBoxColumn showpromoname;
        private DataGridViewTextBoxColumn name;
        private DataGridViewTextBoxColumn saleeid;
        private DataGridViewTextBoxColumn saleefullname;
        private DataGridViewTextBoxColumn saleeusercode;
        private DataGridViewTextBoxColumn goodscostprice;
        private DataGridViewTextBoxColumn skippromoid;
        private DataGridViewTextBoxColumn isservice;
        private DataGridViewTextBoxColumn couponcode;
        private DataGridViewTextBoxColumn pricesource;
        #endregion
        private Button ToolNetWorkChange;
        private Button ToolLock;
        private Button ToolGoodsRequest;
        private Button ToolTradeQuery;
        private Button ToolDayEnd;
        private Button ToolSwitchBType;
        private Button ToolShiftQuery;
        private Button ToolDayEndDetail;
        private Button ToolDayEndDel;
        private Button ToolInOutMoneyQuery;
        private Button ToolVipManage;
        private Button ToolStockQuery;
        private Button ToolShift;
        private Button ToolSwitchStock;
        private Button ToolHelp;
        private Button ToolModifyPassWd;
        private Button button1;
        private Button ToolGift;
        private Button SysGg;
        private Button toolDeposit;
        private Button toolDepositGet;
        private Button toolDepositSearch;
        private Button RtoolBillDescription;
        private Button RtoolBillComment;
        private Button RtoolCoupon;
        private Button RtoolCouponOutStock;
        private Button RtoolCouponBackStock;
        private Button CouponQueryReport;
        private Button VipCentToMoney;
        private Button VipCentToMoneyQuery;
        private Button btnPosPeripheral;
        private Button btnVipCardSet;
        private Button btnElectronicScale;
        private Button btnElecScaleConfig;
        private Button btnDeliveryApply;
        private Button btnDeliveryCheck;
        private Button btnPtypeDelivery;
        private Button ModifySerial;
        private Button btnDownKey;
        private Button btnUpKey;
        private FlowLayoutPanelPos RightToolPanel;
        private Button ToolPrintPreBill;
        private PanelPos panelPos6;
        #endregion
        public LabelPos lbl_status;

        #endregion


    }
}
