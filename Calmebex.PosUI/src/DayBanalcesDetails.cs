/*
 * Shows a takings report for a chosen time range, cashier and salesperson in four grids: bill
 * payment totals, product sales, coupon bills and member card top-ups. On load or on query the
 * filter values are copied into fields. ControlDataBinder then runs on a background thread,
 * fetches each data set and hands binding back to the UI thread with BeginInvoke or Invoke. When
 * PosComSysdataCache.HideDayBalanceTotal is set, money cells and their footer totals show "*****".
 * Summary events fill the footer labels, and four labels act as tabs that show one grid at a time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalneVio.Controls;
using System.Collections.Generic;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosDAL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using System.Threading;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI
{
    public partial class DayBanalcesDetails : SkinForm
    {
        /// <summary>
        /// Read only in the Load handler, so it must be set before the form is shown to affect the
        /// export button.
        /// </summary>
        public bool isExportButtonVisible = false;
        public DayBanalcesDetails()
        {
            InitializeComponent();
            // Only the columns named in each SummaryColumnsList are totalled. Their totals arrive
            // through the SummaryValueChanged handlers below, which map each name to a footer
            // label.
            dgNo.IsSumColumns = true;
            dgNo.SummaryColumnsList = new List<string>() { "total", "CashMoneyTotal", "bankTotal", "vipCodeTotal", "ChangeMoneyTotal", "preferencemoney", "Alipay", "WxPay", "JFPay", "Coupon", "SaveInCzMoney","dealbtype",
                "CustomPay1Money", "CustomPay2Money" };
            dataGridPtype.IsSumColumns = true;
            List<string> sumlist = new List<string>();
            sumlist.Add("qty");
            sumlist.Add("ptypeTotal");
            dataGridPtype.SummaryColumnsList = sumlist;
            GridCoupon.IsSumColumns = true;
            // The coupon grid's totals are recomputed by ResetSummaryList in ControlDataBinder
            // each time its rows are rebuilt.
            GridCoupon.SummaryColumnsList = new List<string>() { "couponmoney", "ccashtotal", "cbanktotal", "calipaytotal", "cwxtotal", "cpremoney", "cprefrencemoney", "cchangemoney" ,"CustomPay1Money", "CustomPay2Money"};


            // Lets the form's KeyDown handler see Enter, Escape and F2 before the focused control
            // does.
            this.KeyPreview = true;

            // Puts sumWxpayMoney at the top of the z-order so overlapping controls do not cover
            // it.
            sumWxpayMoney.BringToFront();

            // The two date-mode boxes appear only when month-end is enabled. The queries receive
            // ChkByBillTime.Checked, and business date is the default.
            ChkByBillTime.Visible = ChkByBuisnessDate.Visible = PosConfigInfo.EnableMonthEnd;
            ChkByBuisnessDate.Checked = true;


            // Starts on the bill grid. The label colours below mark which tab is selected.
            this.dgNo.Visible = true;
            this.dgNo.Dock = DockStyle.Fill;
            this.dataGridPtype.Visible = false;

            this.labGrid1.BackColor = System.Drawing.Color.DarkGray;
            this.labGrid2.BackColor = System.Drawing.Color.LightGray;
            this.labGrid1.BackColor = System.Drawing.Color.DarkGray;
            this.labGrid2.BackColor = System.Drawing.Color.LightGray;
            this.LblGridCharge.BackColor = System.Drawing.Color.LightGray;
            this.lblGridCoupon.BackColor = System.Drawing.Color.LightGray;

            this.GridCharge.Visible = false;
            // Each tab label shows its own grid docked to fill, hides the other three, and paints
            // itself DarkGray with the rest LightGray. The coupon refresh in ControlDataBinder
            // reads lblGridCoupon's colour to decide whether GridCoupon stays visible, so the
            // colour is the selection state and must stay in step with visibility.
            this.labGrid1.Click += (object sender, EventArgs e) =>
            {
                this.dgNo.Visible = true;
                this.dgNo.Dock = DockStyle.Fill;
                this.dataGridPtype.Visible = false;
                this.GridCharge.Visible = false;
                this.GridCoupon.Visible = false;
                this.labGrid1.BackColor = System.Drawing.Color.DarkGray;
                this.labGrid2.BackColor = System.Drawing.Color.LightGray;
                this.LblGridCharge.BackColor = System.Drawing.Color.LightGray;
                this.lblGridCoupon.BackColor = System.Drawing.Color.LightGray;
            };
            this.labGrid2.Click += (object sender, EventArgs e) =>
            {
                this.dataGridPtype.Visible = true;
                this.dataGridPtype.Dock = DockStyle.Fill;
                this.dgNo.Visible = false;
                this.GridCharge.Visible = false;
                this.GridCoupon.Visible = false;
                this.labGrid2.BackColor = System.Drawing.Color.DarkGray;
                this.labGrid1.BackColor = System.Drawing.Color.LightGray;
                this.LblGridCharge.BackColor = System.Drawing.Color.LightGray;
                this.lblGridCoupon.BackColor = System.Drawing.Color.LightGray;

            };
            this.LblGridCharge.Click += (object sender, EventArgs e) =>
            {
                this.GridCharge.Visible = true;
                this.GridCharge.Dock = DockStyle.Fill;
                this.dgNo.Visible = false;
                this.dataGridPtype.Visible = false;
                this.GridCoupon.Visible = false;
                this.labGrid2.BackColor = System.Drawing.Color.LightGray;
                this.labGrid1.BackColor = System.Drawing.Color.LightGray;
                this.LblGridCharge.BackColor = System.Drawing.Color.DarkGray;
                this.lblGridCoupon.BackColor = System.Drawing.Color.LightGray;

            };
            this.lblGridCoupon.Click += (object sender, EventArgs e) =>
            {
                this.GridCoupon.Visible = true;
                this.GridCoupon.Dock = DockStyle.Fill;
                this.dgNo.Visible = false;
                this.dataGridPtype.Visible = false;
                this.GridCharge.Visible = false;
                this.labGrid2.BackColor = System.Drawing.Color.LightGray;
                this.labGrid1.BackColor = System.Drawing.Color.LightGray;
                this.LblGridCharge.BackColor = System.Drawing.Color.LightGray;
                this.lblGridCoupon.BackColor = System.Drawing.Color.DarkGray;

            };
            this.btnCannel.Click += (object sender, EventArgs e) =>
            {
                this.Close();
            };

            //更改了接口的表头不正确，手动修改
            this.dgNo.Columns[20].HeaderCell.Value = PosConfigInfo.CustomPayName1;
            this.dgNo.Columns[21].HeaderCell.Value = PosConfigInfo.CustomPayName2;
            this.GridCharge.Columns[13].HeaderCell.Value = PosConfigInfo.CustomPayName1;
            this.GridCharge.Columns[14].HeaderCell.Value = PosConfigInfo.CustomPayName2;
            this.GridCoupon.Columns[12].HeaderCell.Value = PosConfigInfo.CustomPayName1;
            this.GridCoupon.Columns[13].HeaderCell.Value = PosConfigInfo.CustomPayName2;
            this.lblCustomPay1.Text = PosConfigInfo.CustomPayName1 + "：";
            this.lblCustomPay2.Text = PosConfigInfo.CustomPayName2 + "：";
            // An empty custom payment name hides that method's footer label and total. Its grid
            // columns remain, with an empty header.
            if (string.IsNullOrEmpty(PosConfigInfo.CustomPayName1))
            {
                this.lblCustomPay1.Visible = false;
                this.sumOneCardMoney.Visible = false;
            }
            if (string.IsNullOrEmpty(PosConfigInfo.CustomPayName2))
            {
                this.lblCustomPay2.Visible = false;
                this.sumCampusCardMoney.Visible = false;
            }
            // Registers the user code and full name filter boxes with VkManager for touch input.
            VkManager.Bind(this, new List<Control>() { this.txtUsercode, this.txtFullname }, null);
        }

        private void DayBanalcesDetails_Load(object sender, EventArgs e)
        {
            // The export button follows the flag set by the caller before showing the form.
            this.btnExport.Visible = isExportButtonVisible;
            // The default range is today from 00:00:00 to 23:59:59. The pickers' ValueChanged
            // handlers also update TimeValue and EndTimeValue; the explicit assignments make sure
            // both are set either way.
            DateOfDay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            TimeValue = DateOfDay.Value;
            EndDateOfDay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
            EndTimeValue = EndDateOfDay.Value;
            // The filters are captured into fields so the worker thread reads these snapshots
            // instead of the combo boxes, and a missing selection becomes 0. On first load the
            // combos are not bound yet, so both start as 0, which DataBind and SaleManBind then
            // select.
            userValue = Convert.ToInt32(comBoxUser.SelectedValue ?? 0);
            saleuserValue = Convert.ToInt32(comBoxsaleman.SelectedValue ?? 0);
            pusercode = txtUsercode.Text.Trim();
            pfullname = txtFullname.Text.Trim();

            // A background thread keeps the queries off the UI thread and does not keep the
            // process alive after the form closes.
            Thread thdBinder = new Thread(ControlDataBinder)
            {
                Name = "dataBinder",
                IsBackground = true
            };
            thdBinder.Start();

            dgNo.Refresh();
        }

        /// <summary>
        /// Called on the UI thread through BeginInvoke. Rebinding the data source resets the
        /// selection, so the last queried eid is restored afterwards.
        /// </summary>
        public void DataBind(DataTable dt)
        {
            comBoxUser.DisplayMember = "fullname";
            comBoxUser.ValueMember = "eid";
            comBoxUser.DataSource = dt;
            comBoxUser.SelectedValue = userValue;
        }

        public void SaleManBind(DataTable dt)
        {
            // Same pattern as DataBind, for the salesperson list and saleuserValue.
            comBoxsaleman.DisplayMember = "saleefullname";
            comBoxsaleman.ValueMember = "saleeid";
            comBoxsaleman.DataSource = dt;
            comBoxsaleman.SelectedValue = saleuserValue;
        }


        public void DetaisDataBind(DataTable dt)
        {
            // Drops results that arrive after the grid is disposed or before its handle exists,
            // since the worker thread can finish at any time. A null table also leaves the grid
            // showing its previous rows.
            if (dgNo.IsDisposed || !dgNo.IsHandleCreated) return;

            if (dt == null)
                return;
            // Clone copies only the schema, so column types can still be changed. Making every
            // column a string lets a masked cell hold "*****" alongside numeric values.
            DataTable dtnew = dt.Clone();
            foreach (DataColumn dc in dtnew.Columns)
            {
                dc.DataType = typeof(System.String);
            }
            foreach (DataRow dr in dt.Rows)
            {
                DataRow drnew = dtnew.NewRow();
                foreach (DataColumn dc in dtnew.Columns)
                {
                    // The column name is lower-cased and wrapped in commas before the lookup so
                    // only whole names match: "Bank" gives ",bank," and is masked, while
                    // "bankTotal" gives ",banktotal," and is copied unchanged.
                    if (PosComSysdataCache.HideDayBalanceTotal && ",totalinmoney,cashmoneytotal,bank,vipcode,jfpay,alipay,wxpay,".Contains("," + dc.ColumnName.ToLower() + ","))
                    {
                        drnew[dc.ColumnName] = "*****";
                    }
                    else
                    {
                        drnew[dc.ColumnName] = dr[dc.ColumnName];
                    }
                }
                dtnew.Rows.Add(drnew);
            }
            // Turning off AutoGenerateColumns keeps the designer's columns, whose header indexes
            // the constructor relies on.
            dgNo.AutoGenerateColumns = false;
            dgNo.DataSource = dtnew;
        }

        public void ProductDetaisDataBind(DataTable dt)
        {
            if (dgNo.IsDisposed || !dgNo.IsHandleCreated) return;

            if (dt == null)
                return;
            // Unlike DetaisDataBind, this copies the rows with their original column types and
            // masks only retailprice, price and ptypeTotal in each row.
            DataTable dtnew = dt.Copy();
            if (PosComSysdataCache.HideDayBalanceTotal)
            {
                foreach (DataRow dr in dtnew.Rows)
                {
                    dr["retailprice"] = "*****";
                    dr["price"] = "*****";
                    dr["ptypeTotal"] = "*****";
                }
            }
            dataGridPtype.AutoGenerateColumns = false;
            dataGridPtype.DataSource = dtnew;
        }

        /// <summary>
        /// Worker body shared by Load and the query button. Only the branch where InvokeRequired is
        /// true does anything, and that holds on a background thread; a call made on the UI thread
        /// returns without querying. The user lists, bill details and product details are posted
        /// with BeginInvoke and bound later. The coupon grid is filled with a blocking Invoke
        /// because CouponManager.GetDgvToTable then reads its rows from this thread. Any exception
        /// ends the pass, and only its stack trace is logged.
        /// </summary>
        private void ControlDataBinder()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Each query uses the userValue, saleuserValue, TimeValue and EndTimeValue
                    // captured before the thread started. ChkByBillTime.Checked is read directly
                    // from this thread.
                    DataTable users = new Employee().GetAllLoginUser(true);
                    updateDG thdComboUser = new updateDG(DataBind);
                    base.BeginInvoke(thdComboUser, new object[] { users });

                    DataTable salemen = new Employee().GetAllSaleEmployee();
                    updateDG thdComboSaleMan = new updateDG(SaleManBind);
                    base.BeginInvoke(thdComboSaleMan, new object[] { salemen });

                    //	统计汇总数据
                    DataTable dt = PosSaleBillManager.GetBillDetails(TimeValue, EndTimeValue, userValue, saleuserValue, ChkByBillTime.Checked);
                    //若HideDayBalanceTotal==true，此步骤会使来自POSWEB中“银联卡”栏位的内容被清空
                    if (!PosComSysdataCache.HideDayBalanceTotal)
                    {
                        // Each Bank cell is run through Decimal.Parse and written back. A cell
                        // that is not a number throws, which ends the whole refresh through the
                        // catch below.
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["Bank"] = Decimal.Parse(dr["Bank"].ToString());
                        }
                    }
                    updateDG thdGridDetails = new updateDG(DetaisDataBind);
                    // dt is handed to the UI thread here and is also passed to VipStatisticalData
                    // at the end.
                    base.BeginInvoke(thdGridDetails, new object[] { dt });
                    DataTable dt1 = PosSaleBillManager.GetPtypeSaleDetails(TimeValue, EndTimeValue, pusercode, pfullname, userValue, saleuserValue, ChkByBillTime.Checked);
                    updateDG thdGridPtype = new updateDG(ProductDetaisDataBind);
                    base.BeginInvoke(thdGridPtype, new object[] { dt1 });

                    //绑定团购券到控件
                    var couponlist = CouponManager.Query(userValue, TimeValue, EndTimeValue);
                    // Invoke waits until the coupon rows are built, so the table read right after
                    // this call is complete.
                    base.Invoke(new MethodInvoker(() =>
                    {
                        // Rows are cleared and rebuilt by hand rather than data-bound, and the
                        // grid is hidden while it is filled.
                        this.GridCoupon.SuspendLayout();
                        this.GridCoupon.Rows.Clear();
                        this.GridCoupon.Visible = false;
                        if (couponlist != null && couponlist.Count != 0)
                        {
                            couponlist.ForEach(item =>
                            {
                                // Rows.Add() returns the new row's index, which is used to fetch
                                // the row. The source item is kept in Tag.
                                var row = this.GridCoupon.Rows[this.GridCoupon.Rows.Add()];
                                row.Cells["cbillcode"].Value = item.cbillcode;
                                row.Cells["cbilldate"].Value = item.cbilldate;
                                row.Cells["cbilltime"].Value = item.cbilltime;
                                row.Cells["ccashtotal"].Value = item.ccashtotal;
                                row.Cells["cbanktotal"].Value = item.cbanktotal;
                                row.Cells["calipaytotal"].Value = item.calipaytotal;
                                row.Cells["cwxtotal"].Value = item.cwxtotal;
                                row.Cells["cpremoney"].Value = item.cpremoney;
                                row.Cells["cprefrencemoney"].Value = item.cprefrencemoney;
                                row.Cells["couponMoney"].Value = item.couponMoney;
                                row.Cells["cchangemoney"].Value = item.cchangemoney;
                                row.Cells["CustomPay1"].Value = item.custompay1money;
                                row.Cells["CustomPay2"].Value = item.custompay2money;
                                row.Cells["callinpaymoney"].Value = item.callinpaymoney;
                                row.Tag = item;
                            });
                        }
                        // Recomputes the footer totals from the rebuilt rows.
                        GridCoupon.ResetSummaryList();
                        Thread.Sleep(200);
                        // Visibility comes back only if the coupon tab is the selected one, judged
                        // by its label colour.
                        GridCoupon.Visible = this.lblGridCoupon.BackColor == System.Drawing.Color.DarkGray;
                        this.GridCoupon.ResumeLayout(true);
                    }));

                    DataTable couponTable = CouponManager.GetDgvToTable(this.GridCoupon);
                    //绑定会员充值信息到控件
                    var vipChargeBills = QueryVipChargeBills(userValue);
                    var vipChargeGridDataSource = BindVipChargeGrid(vipChargeBills);

                    // The charge table, the bill details and the coupon table are passed together
                    // to VipStatisticalData.
                    VipStatisticalData(vipChargeGridDataSource, dt, couponTable);
                }
            }
            catch (Exception ex)
            {
                Log.Error("收款明细统计错误:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 查询会员充值信息数据
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        private List<VipCardChargeIndex> QueryVipChargeBills(int eid)
        {
            // Returns null when there are no bills, which BindVipChargeGrid treats as the empty
            // case. Otherwise each bill's account lines are summed into its per-method totals:
            // credit and UnionPay both land in BankTotal, and styles without a case are skipped.
            // The totals use +=, so they build on whatever the query left in them. For example,
            // cash 50, UnionPay 30 and credit 20 add 50 to CashTotal and 50 to BankTotal.
            var vipChargeBills = VipCardChargeIndexManager.Query(eid, TimeValue, EndTimeValue);
            if (vipChargeBills == null || vipChargeBills.Count == 0)
                return null;

            foreach (var item in vipChargeBills)
            {
                // A bill with no account list keeps its totals as the query returned them.
                if (item.Accounts == null)
                    continue;
                foreach (var account in item.Accounts)
                {
                    switch (account.PaySTyle)
                    {
                        case PayStyle.CreditPay://0
                        case PayStyle.UnionPay://9
                            item.BankTotal += account.Money;
                            break;
                        case PayStyle.CashPay://现金支付
                            item.CashTotal += account.Money;
                            break;
                        case PayStyle.DealBTypePay:
                            item.DealBTypeTotal += account.Money;
                            break;
                        case PayStyle.AliPay://支付宝支付
                            item.AliPayTotal += account.Money;
                            break;
                        case PayStyle.AllInPay:
                            item.AllInPayTotal += account.Money;
                            break;
                        case PayStyle.WeixinPay://微信支付
                            item.WxTotal += account.Money;
                            break;
                        case PayStyle.MemberPay:
                            item.JFTotal += account.Money;
                            break;
                        case PayStyle.CustomPay1://一卡通支付
                            item.CustomPay1Money += account.Money;
                            break;
                        case PayStyle.CustomPay2://校园卡支付
                            item.CustomPay2Money += account.Money;
                            break;
                    }
                }
            }
            return vipChargeBills;
        }

        /// <summary>
        /// 绑定会员充值信息到表格
        /// </summary>
        /// <param name="vipChargeBills"></param>
        /// <returns></returns>
        private DataTable BindVipChargeGrid(List<VipCardChargeIndex> vipChargeBills)
        {
            DataTable chargeTable;
            DataRow chargeRow;
            // With no bills, an empty table with the fifteen top-up columns is built. GridCharge's
            // columns are cleared before the table is bound, and the table is still returned for
            // VipStatisticalData.
            if (vipChargeBills == null)
            {
                chargeTable = new DataTable();
                chargeTable.Columns.Add("vcardcode");
                chargeTable.Columns.Add("vbilldate");
                chargeTable.Columns.Add("vbilltime");
                chargeTable.Columns.Add("vchargemoney");
                chargeTable.Columns.Add("vcheckoutmoney");
                chargeTable.Columns.Add("vchangemoney");
                chargeTable.Columns.Add("vwxtotal");
                chargeTable.Columns.Add("vallinpaytotal");
                chargeTable.Columns.Add("valipaytotal");
                chargeTable.Columns.Add("vpremoney");
                chargeTable.Columns.Add("vprefrencemoney");
                chargeTable.Columns.Add("vbanktotal");
                chargeTable.Columns.Add("vcashtotal");
                chargeTable.Columns.Add("custompay1money");
                chargeTable.Columns.Add("custompay2money");
                base.Invoke(new MethodInvoker(() =>
                {
                    this.GridCharge.SuspendLayout();
                    this.GridCharge.Columns.Clear();
                    this.GridCharge.DataSource = chargeTable;
                    this.GridCharge.ResumeLayout(true);
                }));
                return chargeTable;
            }
            // In the filled case the table first gets one column per name in
            // GridCharge.SummaryColumnsList, left empty in every row, and then the same fifteen
            // columns. DataColumnCollection.Add rejects a name already present, so no summary name
            // may repeat one of those.
            chargeTable = new DataTable();
            foreach (var item in GridCharge.SummaryColumnsList)
            {
                chargeTable.Columns.Add(item);
            }
            chargeTable.Columns.Add("vcardcode");
            chargeTable.Columns.Add("vbilldate");
            chargeTable.Columns.Add("vbilltime");
            chargeTable.Columns.Add("vchargemoney");
            chargeTable.Columns.Add("vcheckoutmoney");
            chargeTable.Columns.Add("vchangemoney");
            chargeTable.Columns.Add("vwxtotal");
            chargeTable.Columns.Add("vallinpaytotal");
            chargeTable.Columns.Add("valipaytotal");
            chargeTable.Columns.Add("vpremoney");
            chargeTable.Columns.Add("vprefrencemoney");
            chargeTable.Columns.Add("vbanktotal");
            chargeTable.Columns.Add("vcashtotal");
            chargeTable.Columns.Add("custompay1money");
            chargeTable.Columns.Add("custompay2money");
            foreach (var item in vipChargeBills)
            {
                // Columns were added without a type, so they hold strings and each amount is
                // stored through ToString.
                chargeRow = chargeTable.NewRow();
                chargeRow["vcardcode"] = item.VipCardCode;
                chargeRow["vbilldate"] = item.BillDate;
                chargeRow["vbilltime"] = item.BillTime;
                chargeRow["vchargemoney"] = item.ChargeMoney.ToString();
                chargeRow["vcheckoutmoney"] = item.CheckOutMoney.ToString();
                chargeRow["vchangemoney"] = item.ChangeMoney.ToString();
                chargeRow["vwxtotal"] = item.WxTotal.ToString();
                chargeRow["vallinpaytotal"] = item.AllInPayTotal.ToString();
                chargeRow["valipaytotal"] = item.AliPayTotal.ToString();
                chargeRow["vpremoney"] = item.PreMoney.ToString();
                chargeRow["vprefrencemoney"] = item.PrefrenceMoney.ToString();
                chargeRow["vbanktotal"] = item.BankTotal.ToString();
                chargeRow["vcashtotal"] = item.CashTotal.ToString();
                chargeRow["custompay1money"] = item.CustomPay1Money.ToString();
                chargeRow["custompay2money"] = item.CustomPay2Money.ToString();
                chargeTable.Rows.Add(chargeRow);
            }
            // Invoke blocks until the grid is bound, so the returned table is already the grid's
            // data source.
            base.Invoke(new MethodInvoker(() =>
            {
                this.GridCharge.SuspendLayout();
                this.GridCharge.DataSource = chargeTable;
                this.GridCharge.ResumeLayout(true);
            }));

            return chargeTable;
        }

        /// <summary>
        /// Fills each footer label from its column total, and a total of exactly 0 shows as an
        /// empty label: 0 gives "" and 125.5 gives "125.5". Payment totals show "*****" under
        /// HideDayBalanceTotal. The preferential, change, dealbtype, top-up and coupon totals
        /// always show their number. Names without a case are ignored, and names must match
        /// SummaryColumnsList exactly, case included.
        /// </summary>
        private void dgNo_SummaryValueChanged(object sender, SummaryValueEventArgs e)
        {
            //刷新合计值
            string sumValue = e.SummaryTotalValue == 0 ? "" : e.SummaryTotalValue.ToString();
            switch (e.SummaryColumnsName)
            {
                case "total":
                    sumTotalMoney.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "CashMoneyTotal":
                    SumCashTotal.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "bankTotal":
                    SumBankTotal.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "vipCodeTotal":
                    SumVipCodeTotal.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "preferencemoney":
                    sumPreferenceMoney.Text = sumValue;
                    break;
                case "ChangeMoneyTotal":
                    SumChangeMoney.Text = sumValue;
                    break;
                case "Alipay":
                    sumAlipayMoney.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "dealbtype":
                    sumdealbtypetotal.Text = sumValue;
                    break;
                case "SaveInCzMoney":
                    SaveInCzTotal.Text = sumValue;
                    break;
                case "WxPay":
                    sumWxpayMoney.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "AllInPay":
                    sumAllInPayMoney.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "JFPay":
                    sumJFPayMoney.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "Coupon":
                    sumCouponPayMoney.Text = sumValue;
                    break;
                case "CustomPay1Money":
                    sumOneCardMoney.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
                case "CustomPay2Money":
                    sumCampusCardMoney.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumValue;
                    break;
            }
        }

        private void buttonPos1_Click(object sender, EventArgs e)
        {

            // Same snapshot as in Load, taken on the UI thread before the worker starts so it sees
            // the current filters.
            userValue = Convert.ToInt32(comBoxUser.SelectedValue ?? 0);
            saleuserValue = Convert.ToInt32(comBoxsaleman.SelectedValue ?? 0);
            pusercode = txtUsercode.Text.Trim();
            pfullname = txtFullname.Text.Trim();
            Thread thdClick = new Thread(ControlDataBinder)
            {
                Name = "clickSelect",
                IsBackground = true
            };
            thdClick.Start();
            // This direct call runs on the UI thread, where InvokeRequired is false, so it returns
            // at once; the thread started above does the query.
            ControlDataBinder();
        }


        private void DayBanalcesDetails_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reruns the query through the button handler, Escape closes the form, and F2
            // moves focus to the start date picker.
            if (e.KeyCode == Keys.Enter)
                this.buttonPos1_Click(btnQuery, new EventArgs());
            if (e.KeyCode == Keys.Escape)
                this.Close();
            if (e.KeyCode == Keys.F2)
                ActiveControl = DateOfDay;
        }

        /// <summary>
        /// The quantity total is formatted by DigitUtils.ToQtyText, and the amount total is masked
        /// under HideDayBalanceTotal. A zero total shows as blank, except that masking takes
        /// precedence over blanking.
        /// </summary>
        private void dataGridPtype_SummaryValueChanged(object sender, SummaryValueEventArgs e)
        {
            if (e.SummaryColumnsName == "qty")
                txtSumQty.Text = e.SummaryTotalValue == 0 ? "" : DigitUtils.ToQtyText(e.SummaryTotalValue);
            if (e.SummaryColumnsName == "ptypeTotal")
                sumPtypeTotal.Text = PosComSysdataCache.HideDayBalanceTotal ? "*****" : (e.SummaryTotalValue == 0 ? "" : e.SummaryTotalValue.ToString());
        }


        /// <summary>
        /// Start of the queried range. Load replaces this initial value with today at midnight
        /// before the first query.
        /// </summary>
        private DateTime _timeValue = DateTime.Now;

        private DateTime TimeValue
        {
            get { return _timeValue; }
            set { _timeValue = value; }
        }

        /// <summary>
        /// End of the queried range. Load sets it to 23:59:59 today.
        /// </summary>
        private DateTime _endTimeValue = DateTime.Now;

        private DateTime EndTimeValue
        {
            get { return _endTimeValue; }
            set { _endTimeValue = value; }
        }

        private void DateOfDay_CloseUp(object sender, EventArgs e)
        {
            // Both CloseUp and ValueChanged copy the picker's value, so the start bound follows
            // both dropdown picks and typed edits. The value is read when the next query takes its
            // snapshot.
            TimeValue = (sender as DateTimePickerPos).Value;
        }

        private void DateOfDay_ValueChanged(object sender, EventArgs e)
        {
            TimeValue = (sender as DateTimePickerPos).Value;
        }

        private void EndDateOfDay_CloseUp(object sender, EventArgs e)
        {
            // Same as the start picker, for EndTimeValue.
            EndTimeValue = (sender as DateTimePickerPos).Value;
        }

        private void EndDateOfDay_ValueChanged(object sender, EventArgs e)
        {
            EndTimeValue = (sender as DateTimePickerPos).Value;
        }
    }
}
