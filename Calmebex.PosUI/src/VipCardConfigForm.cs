/*
 * Lets the user pick a member card reader type, a serial port and a baud rate, test the reader,
 * and save the settings. On load, the saved settings fill the three combo boxes, and only then is
 * the type-change handler attached, which fills in default port and baud values when the user
 * changes the type. Function keys on the form call the same handlers as the buttons. Both confirm
 * and test check that the baud text is a whole number before using it.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using ZalneVio.Controls;
using Calmebex.MessageBoxForm;
using Calmebex.Peripheral;

namespace Calmebex.PosUI
{
    public partial class VipCardConfigForm : SkinForm
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public VipCardConfigForm()
        {
            InitializeComponent();
            registTip(); 
            
        }

        #region 自定义方法
        /// <summary>
        /// Adds hover hints to the three field labels, naming the function key that moves focus to
        /// each field.
        /// </summary>
        private void registTip()
        {
            ToolTip toolTip = new ToolTip();
            toolTip.AutoPopDelay = 5000; //工具显示时间
            toolTip.InitialDelay = 0;    //工具显示延时
            toolTip.ReshowDelay = 0;     //鼠标重新移入后toolTip仍出现的延时
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(labelPos1, "按[F2]光标选中卡类型选择");
            toolTip.SetToolTip(labelPos2, "按[F3]光标选中端口号");
            toolTip.SetToolTip(labelPos3, "按[F5]光标选中波特率");
        }

        #endregion

        #region 自定义事件
        /// <summary>
        /// 界面加载
        /// </summary>
        private void VipCardConfigForm_Load(object sender, EventArgs e)
        {
            // The saved card type is used directly as the list index, so type 0 selects the first
            // entry, which means no reader.
            VipCardConfigModel vipCardConfig = CommonUtils.GetVipCardConfigInfo(); 
            cmbCardType.SelectedIndex = vipCardConfig.VipCardType;           
            // With type 0 the port and baud fields are cleared rather than filled from saved
            // values.
            cmbCom.SelectedIndex = vipCardConfig.VipCardType>0?vipCardConfig.VipCardPort:-1; ;
            cmbBet.Text = vipCardConfig.VipCardType>0?vipCardConfig.VipCardBet.ToString():"";
            // Attached only after the saved values are filled in; attaching it earlier would
            // replace the saved port and baud with defaults during load.
            cmbCardType.SelectedIndexChanged += new EventHandler(cmbCardType_SelectedIndexChanged);
        }

        /// <summary>
        /// 键盘按键事件
        /// </summary>
        private void VipCardConfigForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The form sees keys before its controls, so Enter saves and Escape closes even while
            // a combo box has focus.
            if (e.KeyCode == Keys.Enter)            
                this.btnConfirm_Click(new object(), new EventArgs());
            if (e.KeyCode == Keys.Escape)
                this.Close();
            if (e.KeyCode == Keys.F2)
            {
                this.cmbCardType.Focus();
            }
            if (e.KeyCode == Keys.F3)
                this.cmbCom.Focus();
            if (e.KeyCode == Keys.F5)
                this.cmbBet.Focus();
            if (e.KeyCode == Keys.F1)
                this.btnVipTest_Click(new object(), new EventArgs());  
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The port and baud are read from the form only when a reader is selected; with type
            // 0, only the type is taken from the form.
            VipCardConfigModel newConfig = new VipCardConfigModel();
            newConfig.VipCardType = cmbCardType.SelectedIndex;
            if (newConfig.VipCardType > 0)
            { 
                try
                {
                    // The baud box accepts typed text, so the value is parsed first; empty,
                    // non-numeric or too-large text such as "96k" shows an error and stops the
                    // save.
                    Int32.Parse(cmbBet.Text);
                }
                catch
                {
                    ExtMessageBox.Show("波特率输入格式错误，应为整数！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (cmbCom.SelectedIndex < 0)
                {
                    ExtMessageBox.Show("请选择端口号！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The port is stored as a list position, so COM3 is saved as 2.
                newConfig.VipCardPort = cmbCom.SelectedIndex;
                newConfig.VipCardBet = Convert.ToInt32(cmbBet.Text);
            }
            // The form closes with OK only after a successful save; on failure it stays open so
            // the user can try again.
            if (CommonUtils.SaveVipCardConfigInfo(newConfig))
            {
                ExtMessageBox.Show("保存配置成功！", "系统提示");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                ExtMessageBox.Show("保存配置信息失败！", "系统提示");
            }
        }

        /// <summary>
        /// 取消设置
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// 会员卡测试
        /// </summary>
        private void btnVipTest_Click(object sender, EventArgs e)
        {
            // A list position of -1, with nothing chosen, passes this check and reaches the type
            // switch below.
            if (cmbCardType.SelectedIndex == 0)
            {
                ExtMessageBox.Show("请选择读卡器类型！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            { 
                try
                {
                    Int32.Parse(cmbBet.Text);
                }
                catch
                { 
                    ExtMessageBox.Show("波特率输入格式错误，应为整数！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Maps list positions 1 to 4 to reader types; any other position keeps None.
                EVipCardType cardType = EVipCardType.None;
                switch (cmbCardType.SelectedIndex)
                {
                    case 1:
                        cardType = EVipCardType.MH1024;
                        break;
                    case 2:
                        cardType = EVipCardType.MH1000;
                        break;
                    case 3:
                        cardType = EVipCardType.MT308;
                        break;
                    case 4:
                        cardType = EVipCardType.MHURF_N;
                        break;
                }
                // Uses the on-screen settings, not the saved ones, so a reader can be tested
                // before saving.
                VipCardReadHelper cardHelper = new VipCardReadHelper(cardType, cmbCom.SelectedIndex, Convert.ToInt32(cmbBet.Text));
                if (cardHelper.VipCardReaderInit(1))
                {
                    ExtMessageBox.Show("检测成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ExtMessageBox.Show("检测失败，请检测读卡器设置！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 切换读卡器类型
        /// </summary>
        private void cmbCardType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For positions 1 to 3, the first port and a baud of 9600 are set as defaults;
            // position 0 clears both fields.
            switch (cmbCardType.SelectedIndex)
            { 
                case 0:
                    cmbCom.SelectedIndex=-1;
                    cmbBet.Text="";
                    break;
                case 1:
                    cmbCom.SelectedIndex = 0;                    
                    cmbBet.Text="9600";
                    break;
                case 2:
                    cmbCom.SelectedIndex = 0;                    
                    cmbBet.Text="9600";
                    break;
                case 3:
                    cmbCom.SelectedIndex = 0;                    
                    cmbBet.Text="9600";
                    break;
            }
            
        }

        #endregion

    }
}
