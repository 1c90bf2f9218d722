/*
 * Lets the user pick a scale model, serial port and baud rate, and fills those combo boxes from
 * the stored settings on Load. Confirm saves the choices through CommonUtils. The scale combo
 * index is the stored scale type, with 0 meaning no scale, and the port combo index is the stored
 * port. Changing the scale type fills in default port and baud values. The test button saves the
 * current choices, then opens the scale through Peripheral.ElecScaleHelper to report whether it
 * initialised. Because KeyPreview is on, the form sees keys first, so F1, F2, F3, F5, Enter and
 * Escape drive the same actions as the controls.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using System.Diagnostics;

namespace Calmebex.PosUI
{
    public partial class ElecScaleConfigForm : SkinForm
    {
        public ElecScaleConfigForm()
        {
            InitializeComponent();
            registTip();
            // The stopwatch lives across clicks so the test handler can ignore clicks that come
            // less than 500 ms apart.
            sw = new Stopwatch();
        }

        /// <summary>
        /// 提示快捷键
        /// </summary>
        private void registTip()
        {
            //工具提示
            ToolTip tooltip = new ToolTip();
            // Tips stay visible for 5000 ms, appear immediately, and reappear with no delay when
            // moving between labels.
            tooltip.AutoPopDelay = 5000;
            tooltip.InitialDelay = 0;
            tooltip.ReshowDelay = 0;
            tooltip.ShowAlways = true;

            //为label的选卡类型关联提示快捷键
            tooltip.SetToolTip(labelPos1, "按[F2]光标选中卡类型选择");
            //为label的端口号关联提示快捷键
            tooltip.SetToolTip(labelPos2, "按[F3]光标选中端口号");
            //为label的波特率关联提示快捷键
            tooltip.SetToolTip(labelPos3, "按[F5]光标选中波特率");
        }

        /// <summary>
        /// 初始化赋值
        /// </summary>
        private void ElecScaleConfigForm_Load(object sender, EventArgs e)
        {
            PosModel.ElecScaleConfigModel model = CommonUtils.GetElecScaleConfigInfo();
            // Setting the index fires the SelectedIndexChanged handler wired in
            // InitializeComponent, which writes default port and baud values. The next two lines
            // run afterwards so the stored values replace those defaults, or clear both boxes when
            // the stored type is 0.
            this.cmbElecScaleType.SelectedIndex = model.ElecScaleType;
            this.cmbCom.SelectedIndex = model.ElecScaleType > 0 ? model.ElecScalePort : -1;
            this.cmbBet.Text = model.ElecScaleType > 0 ? model.ElecScaleBet.ToString() : "";
            this.cmbElecScaleType.SelectedIndexChanged += new EventHandler(cmbElecScaleType_SelectedIndexChanged);
        }

        private void ElecScaleConfigForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves through the same path as the confirm button, and F1 below runs the scale
            // test. Neither handler reads the sender or event arguments passed here.
            if (e.KeyCode == System.Windows.Forms.Keys.Return) this.btnConfirm_Click(new object(), new EventArgs());
            if (e.KeyCode == System.Windows.Forms.Keys.Escape) this.Close();

            //为选卡类型开启光标
            if (e.KeyCode == System.Windows.Forms.Keys.F2) this.cmbElecScaleType.Focus();
            //为端口号开启光标
            if (e.KeyCode == System.Windows.Forms.Keys.F3) this.cmbCom.Focus();
            //为波特率开启光标
            if (e.KeyCode == System.Windows.Forms.Keys.F5) this.cmbBet.Focus();

            if (e.KeyCode == Keys.F1)
            {
                this.btnElecScaleTest_Click(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            PosModel.ElecScaleConfigModel model = new PosModel.ElecScaleConfigModel();
            model.ElecScaleType = this.cmbElecScaleType.SelectedIndex;

            // With type 0 the port and baud are never assigned, so nothing from those boxes is
            // saved.
            if (model.ElecScaleType > 0)
            {
                try
                {
                    // The parsed value is discarded. This only rejects baud text that is not an
                    // integer, such as an empty box, before anything is saved.
                    int count = int.Parse(this.cmbBet.Text);
                }
                catch
                {
                    MessageBoxForm.ExtMessageBox.Show("波特率输入格式错误，应为整数！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                model.ElecScalePort = cmbCom.SelectedIndex;
                model.ElecScaleBet = Convert.ToInt32(cmbBet.Text);
            }

            // Only a successful save sets DialogResult.OK and closes the dialog. On failure the
            // form stays open so the user can retry.
            if (CommonUtils.SaveElecScaleConfigInfo(model))
            {
                MessageBoxForm.ExtMessageBox.Show("保存配置成功！", "系统提示");
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBoxForm.ExtMessageBox.Show("保存配置信息失败！", "系统提示");
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        Stopwatch sw;
        /// <summary>
        /// 电子秤测试
        /// </summary>
        private void btnElecScaleTest_Click(object sender, EventArgs e)
        {
            // Click debounce: a click within 500 ms of the previous one restarts the timer and
            // returns. Clicks at 0, 300 and 700 ms therefore run the test only once, because the
            // ignored click at 300 restarts the window and 700 is only 400 ms later.
            if (this.sw.IsRunning)
            {
                this.sw.Stop();
                if (this.sw.ElapsedMilliseconds < 500)
                {
                    this.sw.Reset();
                    this.sw.Start();
                    return;
                }
                else
                {
                    this.sw.Reset();
                    this.sw.Start();
                }
            }
            else
            {
                this.sw.Start();
            }


            // The choices are validated and saved exactly as in btnConfirm_Click before the
            // hardware test, so testing also stores the settings. A failed save shows an error,
            // but the test still goes on.
            PosModel.ElecScaleConfigModel model = new PosModel.ElecScaleConfigModel();
            model.ElecScaleType = this.cmbElecScaleType.SelectedIndex;

            if (model.ElecScaleType > 0)
            {
                try
                {
                    int count = int.Parse(this.cmbBet.Text);
                }
                catch
                {
                    MessageBoxForm.ExtMessageBox.Show("波特率输入格式错误，应为整数！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                model.ElecScalePort = cmbCom.SelectedIndex;
                model.ElecScaleBet = Convert.ToInt32(cmbBet.Text);
            }

            if (!CommonUtils.SaveElecScaleConfigInfo(model))
            {
                MessageBoxForm.ExtMessageBox.Show("检测失败，请检测电子秤设置！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (cmbElecScaleType.SelectedIndex == 0)
            {
                MessageBoxForm.ExtMessageBox.Show("请选择电子秤类型！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Peripheral.ElecScaleType eScaleType = new Peripheral.ElecScaleType();
                // Maps combo positions 1 to 9 onto the Peripheral enum in list order. Any other
                // index leaves eScaleType at the enum's default value.
                switch (cmbElecScaleType.SelectedIndex)
                {
                    case 1:
                        eScaleType = Peripheral.ElecScaleType.Dingjian;
                        break;
                    case 2:
                        eScaleType = Peripheral.ElecScaleType.Debao;
                        break;
                    case 3:
                        eScaleType = Peripheral.ElecScaleType.Kaishi;
                        break;
                    case 4:
                        eScaleType = Peripheral.ElecScaleType.Dingjianpbx;
                        break;
                    case 5:
                        eScaleType = Peripheral.ElecScaleType.Jianyu;
                        break;
                    case 6:
                        eScaleType = Peripheral.ElecScaleType.Dahuani;
                        break;
                    case 7:
                        eScaleType = Peripheral.ElecScaleType.Tuolido;
                        break;
                    case 8:
                        eScaleType = Peripheral.ElecScaleType.nakesi;
                        break;
                    case 9:  //kubotech
                        eScaleType = Peripheral.ElecScaleType.Kubotech;
                        break;
                }
                // The port is passed as the combo text, such as COM1, and the baud is parsed from
                // the baud box.
                Peripheral.ElecScaleHelper elecScaleHelper = new Peripheral.ElecScaleHelper(eScaleType, cmbCom.Text, Convert.ToInt32(cmbBet.Text));
                // If construction did not initialise the scale, a second attempt is made with the
                // model built above before the result is checked.
                if(!elecScaleHelper.IsInitSuc)
                {
                    elecScaleHelper.ElecScaleInit(model);
                }
                //检测开启串口
                if (elecScaleHelper.IsInitSuc)
                {
                    MessageBoxForm.ExtMessageBox.Show("检测成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBoxForm.ExtMessageBox.Show("检测失败，请检测电子秤设置！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The helper is closed after each test, whichever message was shown.
                elecScaleHelper.Close();
            }
        }

        private void cmbElecScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills suggested defaults. Types 1 to 4 and 6 get COM1 at 9600, type 5 gets COM2 at
            // 19200, and 0 clears both boxes. Types 7 to 9 have no case, so the port and baud keep
            // their previous values.
            switch (cmbElecScaleType.SelectedIndex)
            {
                case 0:
                    this.cmbCom.SelectedIndex = -1;
                    this.cmbBet.Text = "";
                    break;
                case 1:
                    this.cmbCom.SelectedIndex = 0;
                    this.cmbBet.Text = "9600";
                    break;
                case 2:
                    this.cmbCom.SelectedIndex = 0;
                    this.cmbBet.Text = "9600";
                    break;
                case 3:
                    this.cmbCom.SelectedIndex = 0;
                    this.cmbBet.Text = "9600";
                    break;
                case 4:
                    this.cmbCom.SelectedIndex = 0;
                    this.cmbBet.Text = "9600";
                    break;
                case 5:
                    this.cmbCom.SelectedIndex = 1;
                    this.cmbBet.Text = "19200";
                    break;
                case 6:
                    this.cmbCom.SelectedIndex = 0;
                    this.cmbBet.Text = "9600";
                    break;
            }
        }
    }
}
