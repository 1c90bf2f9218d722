/*
 * Keeps, per scale interface, a list of weighed goods with PLU numbers and a list of scale IP
 * addresses. It saves both through IElectronicScaleSendService and pushes the goods to every scale
 * over TCP. Picking an interface reloads ptypeTable, which the grid shows, together with the IP
 * list. Send first saves, then builds text from the service's current-price data with
 * BuildSendData and sends it to each IP with SendToScale. It saves again with the sent flag only
 * if every scale answered OK. Add, save and send do nothing while ptypeTable is null, which stays
 * the case when no interfaces were found on load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;
using Logging = Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 电子秤传输：按电子秤接口维护要下发的称重商品（PLU）和条码秤的IP地址，保存后把商品（当前价格）传到各台秤
    /// </summary>
    public class ElectronicScaleSendForm : SkinForm
    {
        /// <summary>
        /// 条码秤接收商品数据的TCP端口
        /// </summary>
        internal const int ScalePort = 4001;

        private IElectronicScaleSendService service = AbstractDALFactory<IElectronicScaleSendService>.ChooseFactory();
        /// <summary>
        /// Goods of the current interface, bound to the grid; grid edits and deletions land here
        /// and are read back by SaveData.
        /// </summary>
        private DataTable ptypeTable;

        private LabelPos lblInterface;
        private ComboBoxPos cmbInterface;
        private LabelPos lblFilter;
        private TextBoxPos txtFilter;
        private ButtonPos btnAddPtype;
        private ButtonPos btnDelPtype;
        private DataGridViewPos dgvPtype;
        private DataGridViewTextBoxColumn plucode;
        private DataGridViewTextBoxColumn usercode;
        private DataGridViewTextBoxColumn fullname;
        private DataGridViewTextBoxColumn UnitsName;
        private DataGridViewTextBoxColumn price;
        private LabelPos lblIp;
        private TextBoxPos txtIp;
        private ButtonPos btnAddIp;
        private ButtonPos btnDelIp;
        private ListBox lstIp;
        private LabelPos lblMsg;
        private ButtonPos btnSave;
        private ButtonPos btnSend;
        private ButtonPos btnClose;

        public ElectronicScaleSendForm()
        {
            InitializeComponent();
            dgvPtype.AutoGenerateColumns = false;
            VkManager.Bind(this, new List<Control> { txtFilter, txtIp }, txtFilter);
        }

        private void ElectronicScaleSendForm_Load(object sender, EventArgs e)
        {
            DataTable interfaces = service.GetInterfaceType();
            // Returning here leaves the combo unbound and ptypeTable null.
            if (interfaces == null || interfaces.Rows.Count == 0)
            {
                lblMsg.Text = "没有电子秤接口设置，请先下载数据！";
                return;
            }
            cmbInterface.DisplayMember = "interfacename";
            cmbInterface.ValueMember = "id";
            cmbInterface.DataSource = interfaces;
            // The handler is attached only after binding, so the explicit load below runs once for
            // the first interface.
            cmbInterface.SelectedIndexChanged += new EventHandler(cmbInterface_SelectedIndexChanged);
            LoadInterfaceData();
        }

        private int InterfaceId
        {
            // Convert.ToInt32 turns a null SelectedValue into 0.
            get { return Convert.ToInt32(cmbInterface.SelectedValue); }
        }

        private void cmbInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadInterfaceData();
        }

        /// <summary>
        /// 读出接口已保存的商品和秤的IP地址
        /// </summary>
        private void LoadInterfaceData()
        {
            // Replaces the table outright, so any unsaved additions or deletions are dropped;
            // DoubleUnit chooses the unit-aware query.
            ptypeTable = SysDataCache.DoubleUnit ? service.GetElectronicScalePtypeInfoUnit(InterfaceId) : service.GetElectronicScalePtypeInfo(InterfaceId);
            dgvPtype.DataSource = ptypeTable;
            lstIp.Items.Clear();
            foreach (DataRow row in service.GetElectronicScaleIpAddressInfo(InterfaceId).Rows)
                lstIp.Items.Add(row["ipaddress"].ToString());
            lblMsg.Text = string.Empty;
        }

        /// <summary>
        /// 按编号、名称、拼音或条码查找称重商品，加到列表（PLU号接着最大的往下编）
        /// </summary>
        private void btnAddPtype_Click(object sender, EventArgs e)
        {
            if (ptypeTable == null) return;
            DataTable found = PtypeManager.SearchScalePtypeInfo(txtFilter.Text.Trim());
            if (found == null || found.Rows.Count == 0)
            {
                lblMsg.Text = "没有找到称重商品！";
                return;
            }
            // Starts from the highest PLU already listed, with empty PLUs taken as 0; existing
            // PLUs 1, 2 and 5 give new rows 6, 7 and so on.
            int plu = 0;
            foreach (DataRow row in ptypeTable.Rows)
                plu = Math.Max(plu, row["plucode"] == DBNull.Value ? 0 : Convert.ToInt32(row["plucode"]));
            int added = 0;
            foreach (DataRow row in found.Rows)
            {
                // Skips goods already listed with the same pid and unit. Single quotes are doubled
                // for the DataTable filter syntax; pid goes in unquoted.
                if (ptypeTable.Select(string.Format("pid={0} AND UnitsName='{1}'", row["pid"], row["UnitsName"].ToString().Replace("'", "''"))).Length > 0)
                    continue;
                DataRow newRow = ptypeTable.NewRow();
                newRow["pid"] = row["pid"];
                newRow["usercode"] = row["usercode"];
                newRow["fullname"] = row["fullname"];
                newRow["UnitsName"] = row["UnitsName"];
                newRow["price"] = row["retailprice"];
                newRow["EntryCode"] = row["EntryCode"];
                newRow["plucode"] = ++plu;
                ptypeTable.Rows.Add(newRow);
                added++;
            }
            // Counts only new rows, so duplicates are skipped without notice.
            lblMsg.Text = string.Format("添加了{0}个商品", added);
            txtFilter.Text = string.Empty;
        }

        private void btnDelPtype_Click(object sender, EventArgs e)
        {
            // Removing a bound grid row deletes its DataRow. An unsaved row vanishes, and a loaded
            // row stays marked Deleted, which SaveData skips.
            if (dgvPtype.CurrentRow != null)
                dgvPtype.Rows.Remove(dgvPtype.CurrentRow);
        }

        private void btnAddIp_Click(object sender, EventArgs e)
        {
            System.Net.IPAddress ip;
            string text = txtIp.Text.Trim();
            if (!System.Net.IPAddress.TryParse(text, out ip) || text.Split('.').Length != 4)
            {
                ExtMessageBox.Show("请输入正确的IP地址！", "系统提示");
                return;
            }
            // An exact text match is ignored, so each address appears once.
            if (!lstIp.Items.Contains(text))
                lstIp.Items.Add(text);
            txtIp.Text = string.Empty;
        }

        private void btnDelIp_Click(object sender, EventArgs e)
        {
            if (lstIp.SelectedIndex >= 0)
                lstIp.Items.RemoveAt(lstIp.SelectedIndex);
        }

        /// <summary>
        /// 保存接口的商品和IP地址
        /// </summary>
        private bool SaveData(bool isSend)
        {
            if (ptypeTable == null) return false;
            // Commits a PLU cell still being edited, so its value reaches the table before it is
            // read.
            dgvPtype.EndEdit();
            ElectronicScaleIndexModel model = new ElectronicScaleIndexModel
            {
                InterfaceId = InterfaceId,
                Comment = string.Empty,
                IsSend = isSend,
                CreateDate = DateTime.Now,
                LastSendDate = DateTime.Now,
                LastUpdate = DateTime.Now
            };
            foreach (DataRow row in ptypeTable.Rows)
            {
                // Values of a Deleted row cannot be read and would throw, so such rows are left
                // out of the save.
                if (row.RowState == DataRowState.Deleted) continue;
                model.ptypeList.Add(new ElectronicScalePtypeModel
                {
                    PID = Convert.ToInt32(row["pid"]),
                    Price = row["price"] == DBNull.Value ? 0 : Convert.ToDecimal(row["price"]),
                    PriceType = Convert.ToString(row["pricetype"]),
                    UnitsName = Convert.ToString(row["UnitsName"]),
                    Comment = Convert.ToString(row["comment"]),
                    PLUCode = row["plucode"] == DBNull.Value ? 0 : Convert.ToInt32(row["plucode"])
                });
            }
            foreach (string ip in lstIp.Items)
                model.ipAddressList.Add(new ElectronicScaleIpAddressModel { IpAddress = ip, Comment = string.Empty });
            // Succeeds only when the service returns 0.
            return service.SaveElectronicScaleInfo(model) == 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ptypeTable == null) return;
            if (SaveData(false))
            {
                // Reloading after a save shows the stored data and clears the row states of the
                // table just saved.
                LoadInterfaceData();
                lblMsg.Text = "保存成功！";
            }
            else
                ExtMessageBox.Show("保存失败！", "系统提示");
        }

        /// <summary>
        /// 保存后把商品（当前价格）传到每台秤
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (ptypeTable == null) return;
            if (lstIp.Items.Count == 0)
            {
                ExtMessageBox.Show("请先添加电子秤的IP地址！", "系统提示");
                return;
            }
            // Saving first means the goods read back below match what is on screen; a failed save
            // stops the send before any connection.
            if (!SaveData(false))
            {
                ExtMessageBox.Show("保存失败，不能传输！", "系统提示");
                return;
            }
            string data;
            try
            {
                // A failure reading or formatting the goods is logged and stops the send before
                // any scale is contacted.
                data = BuildSendData(service.GetElectronicScalePtypeInfoWithNewPrice(InterfaceId, SysDataCache.DoubleUnit), service.GetInterfaceConfigRowData(InterfaceId));
            }
            catch (Exception ex)
            {
                Logging.Log.Error("电子秤传输：读取商品失败", ex);
                ExtMessageBox.Show("读取商品价格失败，请先下载数据！", "系统提示");
                return;
            }
            StringBuilder msg = new StringBuilder();
            bool allSent = true;
            // Scales are sent to one after another on the UI thread; each can take up to 3 s to
            // connect and 10 s to reply.
            this.Cursor = Cursors.WaitCursor;
            foreach (string ip in lstIp.Items)
            {
                string error = SendToScale(ip, data);
                // Once any scale fails, allSent stays false, but the rest are still tried and
                // listed in the message.
                allSent &= error == null;
                msg.AppendLine(string.Format("{0}：{1}", ip, error == null ? "传输成功" : "传输失败，" + error));
            }
            this.Cursor = Cursors.Default;
            // Saved again with the sent flag only when every scale confirmed; this second save's
            // result is not checked.
            if (allSent)
                SaveData(true);
            lblMsg.Text = allSent ? "传输成功！" : "部分电子秤传输失败！";
            ExtMessageBox.Show(msg.ToString(), "电子秤传输");
        }

        /// <summary>
        /// 要传给秤的商品，每个商品一行：PLU号,商品编码,商品名称,单价,计价方式（接口设置不传编码/名称时为空）
        /// </summary>
        internal static string BuildSendData(DataTable ptypes, DataRow config)
        {
            // A missing config row or empty setting means code and name are sent; only an explicit
            // 0 leaves them blank.
            bool sendCode = config == null || Convert.ToInt32(config["SendCode"] == DBNull.Value ? 1 : config["SendCode"]) != 0;
            bool sendName = config == null || Convert.ToInt32(config["SendName"] == DBNull.Value ? 1 : config["SendName"]) != 0;
            // Decimal places of the price default to 2. With 3, a price of 12.5 becomes "12.500";
            // invariant culture keeps '.' as the separator.
            int moneyDigit = config == null || config["MoneyDigitLenth"] == DBNull.Value ? 2 : Convert.ToInt32(config["MoneyDigitLenth"]);
            StringBuilder data = new StringBuilder();
            foreach (DataRow row in ptypes.Rows)
            {
                string code = Convert.ToString(row["EntryCode"]);
                // An empty or "0" EntryCode falls back to the goods code.
                if (string.IsNullOrEmpty(code) || code == "0") code = Convert.ToString(row["usercode"]);
                decimal price = row["price"] == DBNull.Value ? 0 : Convert.ToDecimal(row["price"]);
                // Gives lines such as "6,1001,Apple,12.50,<weigh type>" ending in CRLF. Commas in
                // the name become spaces so each line keeps five fields; the code is written as it
                // is.
                data.AppendFormat("{0},{1},{2},{3},{4}\r\n",
                    row["plucode"],
                    sendCode ? code : string.Empty,
                    sendName ? Convert.ToString(row["fullname"]).Replace(",", " ") : string.Empty,
                    price.ToString("F" + moneyDigit, System.Globalization.CultureInfo.InvariantCulture),
                    row["scaleweighttype"]);
            }
            return data.ToString();
        }

        /// <summary>
        /// 传给一台秤（ip:ScalePort）；秤收完回 "OK"。成功返回 null，失败返回原因
        /// </summary>
        internal static string SendToScale(string ip, string data)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // Connecting waits at most 3 s; on a timeout the using block still disposes
                    // the client.
                    IAsyncResult connect = client.BeginConnect(ip, ScalePort, null, null);
                    if (!connect.AsyncWaitHandle.WaitOne(3000))
                        return "连接超时";
                    // Connection errors surface here and are caught below.
                    client.EndConnect(connect);
                    client.ReceiveTimeout = 10000;
                    NetworkStream stream = client.GetStream();
                    byte[] bytes = Encoding.UTF8.GetBytes(data);
                    stream.Write(bytes, 0, bytes.Length);
                    // Closing the send side tells the scale the data is complete, so it can
                    // answer.
                    client.Client.Shutdown(SocketShutdown.Send);
                    // Reads until the scale closes the connection; with no answer in 10 s the read
                    // fails and the catch below handles it.
                    string reply = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    // Any reply not starting with "OK", including an empty one, counts as
                    // unconfirmed.
                    return reply.StartsWith("OK") ? null : "电子秤没有确认";
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error("电子秤传输失败：" + ip, ex);
                // Returns the exception message as the reason, so the caller treats the scale as
                // failed.
                return ex.Message;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ElectronicScaleSendForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview makes the form see keys first; Enter adds goods or an IP only when that
            // input box has focus.
            if (e.KeyCode == Keys.Escape) this.Close();
            else if (e.KeyCode == Keys.Return && this.ActiveControl == txtFilter) btnAddPtype_Click(sender, e);
            else if (e.KeyCode == Keys.Return && this.ActiveControl == txtIp) btnAddIp_Click(sender, e);
            else if (e.KeyCode == Keys.F5) btnSave_Click(sender, e);
            else if (e.KeyCode == Keys.F6) btnSend_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.lblInterface = new LabelPos();
            this.cmbInterface = new ComboBoxPos();
            this.lblFilter = new LabelPos();
            this.txtFilter = new TextBoxPos();
            this.btnAddPtype = new ButtonPos();
            this.btnDelPtype = new ButtonPos();
            this.dgvPtype = new DataGridViewPos();
            this.plucode = new DataGridViewTextBoxColumn();
            this.usercode = new DataGridViewTextBoxColumn();
            this.fullname = new DataGridViewTextBoxColumn();
            this.UnitsName = new DataGridViewTextBoxColumn();
            this.price = new DataGridViewTextBoxColumn();
            this.lblIp = new LabelPos();
            this.txtIp = new TextBoxPos();
            this.btnAddIp = new ButtonPos();
            this.btnDelIp = new ButtonPos();
            this.lstIp = new ListBox();
            this.lblMsg = new LabelPos();
            this.btnSave = new ButtonPos();
            this.btnSend = new ButtonPos();
            this.btnClose = new ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPtype)).BeginInit();
            this.SuspendLayout();
            // 
            // 接口
            // 
            this.lblInterface.AutoSize = true;
            this.lblInterface.BackColor = Color.Transparent;
            this.lblInterface.Location = new Point(12, 42);
            this.lblInterface.Text = "电子秤接口：";
            this.cmbInterface.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInterface.Location = new Point(90, 38);
            this.cmbInterface.Name = "cmbInterface";
            this.cmbInterface.Size = new Size(200, 20);
            this.cmbInterface.TabIndex = 0;
            // 
            // 商品
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.BackColor = Color.Transparent;
            this.lblFilter.Location = new Point(12, 74);
            this.lblFilter.Text = "称重商品：";
            this.txtFilter.BorderStyle = BorderStyle.FixedSingle;
            this.txtFilter.Location = new Point(90, 70);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new Size(200, 21);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.WaterMarkText = "编号/名称/拼音/条码";
            this.txtFilter.WaterMarkTextColor = Color.DarkGray;
            this.btnAddPtype.Location = new Point(300, 68);
            this.btnAddPtype.Name = "btnAddPtype";
            this.btnAddPtype.Size = new Size(90, 25);
            this.btnAddPtype.TabIndex = 2;
            this.btnAddPtype.Text = "添加<Enter>";
            this.btnAddPtype.Click += new EventHandler(this.btnAddPtype_Click);
            this.btnDelPtype.Location = new Point(396, 68);
            this.btnDelPtype.Name = "btnDelPtype";
            this.btnDelPtype.Size = new Size(70, 25);
            this.btnDelPtype.TabIndex = 3;
            this.btnDelPtype.Text = "删除";
            this.btnDelPtype.Click += new EventHandler(this.btnDelPtype_Click);
            // 
            // dgvPtype
            // 
            this.dgvPtype.AllowUserToAddRows = false;
            this.dgvPtype.AllowUserToDeleteRows = false;
            this.dgvPtype.BackgroundColor = Color.White;
            this.dgvPtype.Columns.AddRange(new DataGridViewColumn[] { this.plucode, this.usercode, this.fullname, this.UnitsName, this.price });
            this.dgvPtype.Location = new Point(12, 100);
            this.dgvPtype.MultiSelect = false;
            this.dgvPtype.Name = "dgvPtype";
            this.dgvPtype.RowHeadersVisible = false;
            this.dgvPtype.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPtype.Size = new Size(454, 300);
            this.dgvPtype.TabIndex = 4;
            this.plucode.DataPropertyName = "plucode";
            this.plucode.HeaderText = "PLU号";
            this.plucode.Name = "plucode";
            this.plucode.Width = 60;
            this.usercode.DataPropertyName = "usercode";
            this.usercode.HeaderText = "商品编号";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            this.usercode.Width = 90;
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "商品名称";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            this.fullname.Width = 170;
            this.UnitsName.DataPropertyName = "UnitsName";
            this.UnitsName.HeaderText = "单位";
            this.UnitsName.Name = "UnitsName";
            this.UnitsName.ReadOnly = true;
            this.UnitsName.Width = 50;
            this.price.DataPropertyName = "price";
            this.price.DefaultCellStyle.Format = "0.00";
            this.price.HeaderText = "单价";
            this.price.Name = "price";
            this.price.ReadOnly = true;
            this.price.Width = 70;
            // 
            // IP
            // 
            this.lblIp.AutoSize = true;
            this.lblIp.BackColor = Color.Transparent;
            this.lblIp.Location = new Point(480, 42);
            this.lblIp.Text = "电子秤IP地址：";
            this.txtIp.BorderStyle = BorderStyle.FixedSingle;
            this.txtIp.Location = new Point(480, 70);
            this.txtIp.MaxLength = 15;
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new Size(120, 21);
            this.txtIp.TabIndex = 5;
            this.btnAddIp.Location = new Point(606, 68);
            this.btnAddIp.Name = "btnAddIp";
            this.btnAddIp.Size = new Size(50, 25);
            this.btnAddIp.TabIndex = 6;
            this.btnAddIp.Text = "添加";
            this.btnAddIp.Click += new EventHandler(this.btnAddIp_Click);
            this.lstIp.Location = new Point(480, 100);
            this.lstIp.Name = "lstIp";
            this.lstIp.Size = new Size(176, 268);
            this.lstIp.TabIndex = 7;
            this.btnDelIp.Location = new Point(606, 375);
            this.btnDelIp.Name = "btnDelIp";
            this.btnDelIp.Size = new Size(50, 25);
            this.btnDelIp.TabIndex = 8;
            this.btnDelIp.Text = "删除";
            this.btnDelIp.Click += new EventHandler(this.btnDelIp_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = Color.Transparent;
            this.lblMsg.ForeColor = Color.Red;
            this.lblMsg.Location = new Point(12, 416);
            this.lblMsg.Name = "lblMsg";
            // 
            // buttons
            // 
            this.btnSave.Location = new Point(380, 410);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(86, 28);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "保存<F5>";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnSend.Location = new Point(476, 410);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(86, 28);
            this.btnSend.TabIndex = 10;
            this.btnSend.Text = "传输<F6>";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnClose.Location = new Point(572, 410);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(86, 28);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // ElectronicScaleSendForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(670, 450);
            this.Controls.Add(this.lblInterface);
            this.Controls.Add(this.cmbInterface);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.btnAddPtype);
            this.Controls.Add(this.btnDelPtype);
            this.Controls.Add(this.dgvPtype);
            this.Controls.Add(this.lblIp);
            this.Controls.Add(this.txtIp);
            this.Controls.Add(this.btnAddIp);
            this.Controls.Add(this.lstIp);
            this.Controls.Add(this.btnDelIp);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.Name = "ElectronicScaleSendForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "电子秤传输";
            this.Load += new EventHandler(this.ElectronicScaleSendForm_Load);
            this.KeyDown += new KeyEventHandler(this.ElectronicScaleSendForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPtype)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
