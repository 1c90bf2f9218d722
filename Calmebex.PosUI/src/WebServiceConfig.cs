/*
 * Collects a server address, a ledger name and a POS number, checks them against the server, and
 * saves them as the selected ledger. The OK handler checks the three boxes in order and stops at
 * the first bad one. It then probes the address and asks the server for this POS's configuration.
 * Only after the ledger record is saved does it apply that configuration in memory, sync it into
 * the local PosConfigInfo table and close with OK. Enter moves through the boxes and submits from
 * the last one, while Escape or the exit button cancels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosDataDown;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 第一次运行的设置：服务器地址、账套、POS机号，保存为当前账套后以 DialogResult.OK 关闭；
    /// 其它方式关闭时程序退出
    /// </summary>
    public class WebServiceConfig : SkinForm
    {
        private LabelPos lblUrl;
        private LabelPos lblDataBase;
        private LabelPos lblPosId;
        private LabelPos lblMsg;
        private TextBoxPos txtUrl;
        private TextBoxPos txtDataBase;
        private TextBoxPos txtPosId;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        public WebServiceConfig()
        {
            InitializeComponent();
            UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            VkManager.Bind(this, new List<Control> { txtUrl, txtDataBase, txtPosId }, txtUrl);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the address and ledger are trimmed here; the POS number is trimmed inside the
            // parse below.
            string url = txtUrl.Text.Trim();
            string database = txtDataBase.Text.Trim();
            int posId;
            if (url == "")
            {
                ShowMsg("请输入服务器地址！", txtUrl);
                return;
            }
            //服务地址后面直接拼接 GalbeniaServer/... ，以 / 结尾
            if (!url.EndsWith("/")) url += "/";
            if (database == "")
            {
                ShowMsg("请输入账套！", txtDataBase);
                return;
            }
            // A failed parse and any value of zero or below are both rejected, so "abc", "0" and
            // "-2" all stop here.
            if (!int.TryParse(txtPosId.Text.Trim(), out posId) || posId <= 0)
            {
                ShowMsg("请输入正确的POS机号！", txtPosId);
                return;
            }

            PosConfigInfoMD posConfig;
            // The finally block resets the cursor, including on each early return inside the try.
            Cursor = Cursors.WaitCursor;
            try
            {
                //与启动时检查服务器相同：应答 200 为联机
                int state = NetWork.HttpRequestState(url, 30000);
                // Any state other than 200 stops here, before anything is sent to the service or
                // saved.
                if (state != 200)
                {
                    ShowMsg("无法连接到服务器，请检查服务器地址！", txtUrl);
                    return;
                }
                // The status is marked as success only after the probe has answered 200.
                NetWork.SystemNetWorkStatus = NetWorkStatus.Success;
                //账套里要有这台POS机；它的设置（门店、仓库）先用上，第一次数据下载按它的仓库打包
                JsonData data = new JsonData();
                data["database"] = database;
                data["PosID"] = posId;
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = url + "GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/GetPosCofigInfo",
                    MethodParams = data
                });
                // A failed service call is reported as an unknown ledger, whatever the cause.
                if (!result.Status)
                {
                    ShowMsg(string.Format("服务器上没有账套【{0}】！", database), txtDataBase);
                    return;
                }
                // An empty body or the literal text null means the ledger answered but has no POS
                // with this number.
                if (string.IsNullOrEmpty(result.Value) || result.Value == "null")
                {
                    ShowMsg(string.Format("账套【{0}】中没有{1}号POS机！", database, posId), txtPosId);
                    return;
                }
                posConfig = JsonMapper.ToObject<PosConfigInfoMD>(result.Value);

                // The entered database serves as both the server database and the ledger name,
                // with a fixed local database file name and an empty branch code.
                bool saved = CommonUtils.SavePosZTInfo(new PosZTInfoModel
                {
                    WebServiceUrl = url,
                    ServerDbName = database,
                    ServerZTName = database,
                    PosDbName = "posdata.s3db",
                    BranchCode = string.Empty,
                    PosId = posId,
                    IsUseing = true,
                    IsSelect = true
                });
                // If saving fails, nothing after the try runs, so the in-memory config and the
                // local table stay as they were.
                if (!saved)
                {
                    ShowMsg("保存设置失败！", txtUrl);
                    return;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // These steps run only when the try block finishes without returning, so posConfig is
            // assigned and the ledger is saved.
            MasterFormManager.GetcurrentLedger();
            PosConfigInfo.SetPosConfig(posConfig);
            //与数据下载一样写入本地 PosConfigInfo，重启后仍按这台POS机的仓库下载
            var helper = new DownLoadDataHelper();
            // The single config row is turned into a table and synced using the field lists that
            // DownLoadDataHelper gives for PosConfigInfo.
            SyncModelManager.SysncPosData(new SyncModel { Dt = new List<PosConfigInfoMD> { posConfig }.ConvertToDataTable(), TableName = "PosConfigInfo", SyncFields = helper.GetSyncFields("PosConfigInfo"), SyncWhereFields = helper.GetSyncWhereFields("PosConfigInfo") });
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes over the previous message in the red label and puts focus on the box that needs
        /// fixing.
        /// </summary>
        private void ShowMsg(string msg, Control focus)
        {
            lblMsg.Text = msg;
            focus.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                // From the POS number box, or from either button, Enter runs the OK handler, so
                // Enter on the exit button still submits.
                if (txtUrl.Focused) txtDataBase.Focus();
                else if (txtDataBase.Focused) txtPosId.Focus();
                else btnOk_Click(btnOk, EventArgs.Empty);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                // Escape closes with Cancel, the same result as the exit button.
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Lays out the three label and box pairs in rows 50 pixels apart, with labels at y 58, 108
        /// and 158 and boxes at 53, 103 and 153, and gives the boxes tab order 0 to 2.
        /// </summary>
        private void InitializeComponent()
        {
            lblUrl = new LabelPos();
            lblDataBase = new LabelPos();
            lblPosId = new LabelPos();
            lblMsg = new LabelPos();
            txtUrl = new TextBoxPos();
            txtDataBase = new TextBoxPos();
            txtPosId = new TextBoxPos();
            btnOk = new ButtonPos();
            btnCancel = new ButtonPos();
            SuspendLayout();

            LabelPos[] labels = { lblUrl, lblDataBase, lblPosId };
            TextBoxPos[] boxes = { txtUrl, txtDataBase, txtPosId };
            string[] texts = { "服务器地址：", "账        套：", "POS 机 号：" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].BackColor = Color.Transparent;
                labels[i].Font = new Font("宋体", 15F);
                labels[i].Location = new Point(25, 58 + i * 50);
                labels[i].Text = texts[i];
                boxes[i].BorderStyle = BorderStyle.FixedSingle;
                boxes[i].Font = new Font("宋体", 15F);
                boxes[i].Location = new Point(160, 53 + i * 50);
                boxes[i].Size = new Size(330, 30);
                boxes[i].TabIndex = i;
            }
            txtUrl.Name = "txtUrl";
            txtUrl.Text = "http://";
            txtDataBase.Name = "txtDataBase";
            txtPosId.Name = "txtPosId";

            lblMsg.AutoSize = true;
            lblMsg.BackColor = Color.Transparent;
            lblMsg.ForeColor = Color.Red;
            lblMsg.Location = new Point(25, 200);
            lblMsg.Name = "lblMsg";

            btnCancel.BackgroundImage = Resources.button_b3b3b3;
            btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.Font = new Font("宋体", 18F);
            btnCancel.Location = new Point(90, 230);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(150, 45);
            btnCancel.Text = "退  出";
            btnCancel.DialogResult = DialogResult.Cancel;

            btnOk.BackgroundImage = Resources.button_23b659;
            btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.FlatAppearance.BorderSize = 0;
            btnOk.Font = new Font("宋体", 18F);
            btnOk.Location = new Point(290, 230);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(150, 45);
            btnOk.Text = "确  定";
            btnOk.Click += new EventHandler(btnOk_Click);

            BackColor = Color.White;
            ClientSize = new Size(520, 295);
            Controls.AddRange(new Control[] { lblUrl, txtUrl, lblDataBase, txtDataBase, lblPosId, txtPosId, lblMsg, btnOk, btnCancel });
            CancelButton = btnCancel;
            Name = "WebServiceConfig";
            ShowIcon = false;
            ShowTitle = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "POS初始设置";
            ResumeLayout(false);
        }
    }
}
