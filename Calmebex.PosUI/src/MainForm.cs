/*
 * The system administrator's menu. On load, it shows the administrator's name and the last
 * data-clear time. The buttons or F1, F2 and Esc open the system settings dialog, open the
 * data-clear dialog, or close the form. The last-clear label is read again after the data-clear
 * dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 系统管理员界面（登录界面F2，PosMaster）：系统设置、数据清理；关闭后回到登录界面
    /// </summary>
    public class MainForm : SkinForm
    {
        private LabelPos lblMaster;
        private LabelPos lblLastClear;
        private ButtonPos btnSystemConfig;
        private ButtonPos btnDataClear;
        private ButtonPos btnExit;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            lblMaster.Text = string.Format("系统管理员：{0}", UserInfo.FullName);
            ShowLastClearTime();
        }

        /// <summary>
        /// 上次数据清理时间
        /// </summary>
        private void ShowLastClearTime()
        {
            string time = MasterFormManager.GetLastClearTime();
            // A null or empty time from MasterFormManager is shown as "无".
            lblLastClear.Text = string.Format("上次数据清理：{0}", string.IsNullOrEmpty(time) ? "无" : time);
        }

        /// <summary>
        /// 系统设置（常规、快捷键、时间同步、POS解绑）
        /// </summary>
        private void btnSystemConfig_Click(object sender, EventArgs e)
        {
            using (SystemConfigForm form = new SystemConfigForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 数据清理
        /// </summary>
        private void btnDataClear_Click(object sender, EventArgs e)
        {
            using (DataClearFrm form = new DataClearFrm())
            {
                form.ShowDialog(this);
            }
            // Re-read after the modal dialog returns, so a clear just done shows its new time.
            ShowLastClearTime();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the function keys reach the form even while a button has focus.
            if (e.KeyCode == Keys.F1) btnSystemConfig_Click(sender, e);
            else if (e.KeyCode == Keys.F2) btnDataClear_Click(sender, e);
            else if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void InitializeComponent()
        {
            this.lblMaster = new LabelPos();
            this.lblLastClear = new LabelPos();
            this.btnSystemConfig = new ButtonPos();
            this.btnDataClear = new ButtonPos();
            this.btnExit = new ButtonPos();
            this.SuspendLayout();
            // 
            // lblMaster
            // 
            this.lblMaster.AutoSize = true;
            this.lblMaster.BackColor = Color.Transparent;
            this.lblMaster.Location = new Point(30, 48);
            this.lblMaster.Name = "lblMaster";
            this.lblMaster.Text = "系统管理员：";
            // 
            // lblLastClear
            // 
            this.lblLastClear.AutoSize = true;
            this.lblLastClear.BackColor = Color.Transparent;
            this.lblLastClear.Location = new Point(30, 72);
            this.lblLastClear.Name = "lblLastClear";
            this.lblLastClear.Text = "上次数据清理：";
            // 
            // btnSystemConfig
            // 
            this.btnSystemConfig.Location = new Point(95, 105);
            this.btnSystemConfig.Name = "btnSystemConfig";
            this.btnSystemConfig.Size = new Size(170, 40);
            this.btnSystemConfig.TabIndex = 0;
            this.btnSystemConfig.Text = "系统设置<F1>";
            this.btnSystemConfig.Click += new EventHandler(this.btnSystemConfig_Click);
            // 
            // btnDataClear
            // 
            this.btnDataClear.Location = new Point(95, 155);
            this.btnDataClear.Name = "btnDataClear";
            this.btnDataClear.Size = new Size(170, 40);
            this.btnDataClear.TabIndex = 1;
            this.btnDataClear.Text = "数据清理<F2>";
            this.btnDataClear.Click += new EventHandler(this.btnDataClear_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(95, 205);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(170, 40);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "退出<Esc>";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(360, 270);
            this.Controls.Add(this.lblMaster);
            this.Controls.Add(this.lblLastClear);
            this.Controls.Add(this.btnSystemConfig);
            this.Controls.Add(this.btnDataClear);
            this.Controls.Add(this.btnExit);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统管理";
            this.Load += new EventHandler(this.MainForm_Load);
            this.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
